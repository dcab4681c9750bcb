namespace GameObjects.GameScreens.ScreenTransitions
{
    /// <summary>
    /// This is used to play a transition from one screen to the next - e.g current score etc
    /// </summary>
    public abstract class ScreenTransition
    {
        /// <summary>
        /// To name your transition
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Initializes the transition
        /// </summary>
        public virtual void Initialize()
        {
            // GameScreenManager also sets the flag after calling this, so an override that skips
            // base still ends up initialized.
            isInitialized = true;
        }

        /// <summary>
        /// True if the transition has been initialized
        /// </summary>
        public bool isInitialized { get; set; }

        public TransitionAction CurrentAction { get; set; }

        public virtual void SetTransitionAction(TransitionAction action)
        {
            
        }

        /// <summary>
        /// returns true when the transition is complete : DO NOT USE TO SET THE VALUE : USE THE isComplete PROPERTY
        /// </summary>
        /// <returns></returns>
        public virtual bool Update()
        {
            // The base transition never reports itself finished. Subclasses must override this for
            // the transition to end.
            return false;
        }

        public virtual void PutSpritesOnTop()
        {
            
        }

        /// <summary>
        /// Gets whether the transition is complete
        /// </summary>
        public virtual bool isComplete { get { return false; } }
    }
}
