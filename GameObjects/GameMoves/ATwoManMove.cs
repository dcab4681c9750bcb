/*
 * A move that keeps a linked move both as an object and by name.
 */
namespace GameObjects.GameMoves
{
    public class ATwoManMove : AMultiManMove
    {
 

        public AMove LinkedManMove;
        public string LinkedManMoveName;
        public ATwoManMove(string name) : base(name) { }
    }
}
