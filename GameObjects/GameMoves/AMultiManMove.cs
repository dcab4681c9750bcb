/*
 * An abstract AMove subclass that adds no members and only passes the name through.
 */
namespace GameObjects.GameMoves
{
    public abstract class AMultiManMove : AMove
    {

        public AMultiManMove(string name) : base(name) { }

    }
}
