/*
 * An abstract base for game states, with a read-only name and description backed by protected
 * fields that subclasses fill in. Subclasses must also supply four protected steps: setup,
 * teardown, per-frame update and input handling.
 */
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GameManager;


namespace GameObjects.GameStates
{
	/// <summary>
    /// Use this class to define Game States.  
    /// </summary>
    abstract public class GameState
    {
        protected string stateName;
        protected string stateDescription;
        public string StateName { get { return stateName; } }
        public string StateDescription { get { return stateDescription; } }
        
        protected abstract void InitiateState();
        
        protected abstract void TearDownState();

        protected abstract void Update(GameTime gameTime);

        protected abstract void HandleInput();
    }
}
