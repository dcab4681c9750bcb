namespace GameObjects.GameGraphics
{
    public enum ScreenGraphicType
    {
        Sprite,
        Text,
        LineSprite,
        BoxSprite,
        FilledBoxSprite
    }

    /// <summary>
    /// Anything SpriteBatchActions can draw: its name and which kind of graphic it is
    /// </summary>
    public abstract class ScreenGraphic
    {
        /// <summary>
        /// Set only by the constructor. SpriteBatchActions casts on this value, so it must match
        /// the subclass.
        /// </summary>
        private ScreenGraphicType _graphicType;

        public string GraphicName { get; set; }

        public ScreenGraphicType GraphicType
        {
            get { return _graphicType; }
        }

        public ScreenGraphic(ScreenGraphicType type)
        {
            _graphicType = type;
        }
    }
}
