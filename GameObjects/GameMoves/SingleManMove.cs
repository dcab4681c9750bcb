/*
 * A concrete AMove that only passes its name to the base constructor.
 */
namespace GameObjects.GameMoves
{
    public class SingleManMove : AMove
    {
        public SingleManMove(string name)
            : base(name)
        {
           
        }

        
    }
}
