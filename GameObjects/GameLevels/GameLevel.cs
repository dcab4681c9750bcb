using GameObjects.GameGraphics;
using GameObjects.GameManager;

namespace GameObjects.GameLevels
{
    /// <summary>
    /// Used to create a game level. So for example level one can mean you get x amount of score movng at a slow speed etc
    /// </summary>
    public class GameLevel
    {
        private int _scorePerItem;
        private int _levelTargetScore;
        private int _levelTargetTime;
        private int _levelSpeed;
        private int _levelNumber;
        private GameText _levelText;

        public GameLevel()
        {
            // Set through the property so the constructor's text gets a name and font. A text
            // created lazily by the getter has neither.
            LevelText = new GameText();
            LevelText.GraphicName = "GameLevel*";
            LevelText.TextFont = SharedValues.Font;
            LevelText.Value = "0";
            // Starts at 0 to match the "0" text above.
            LevelNumber = 0;
        }

        /// <summary>
        /// Which level all this represents
        /// </summary>
        public int LevelNumber
        {
            get { return _levelNumber; }
            set { _levelNumber = value; }
        } 

        /// <summary>
        /// How much score per item is given for this level
        /// </summary>
        public int ScorePerItem
        {
            get { return _scorePerItem; }
            set { _scorePerItem = value; }
        }

        /// <summary>
        /// Proably only used for droppting falling items but could be used for other stuff in the future
        /// </summary>
        public int LevelSpeed
        {
            get { return _levelSpeed; }
            set { _levelSpeed = value; }
        }

        /// <summary>
        /// The target score for this level. How much score that is required for the next level
        /// </summary>
        public int LevelTargetScore
        {
            get { return _levelTargetScore; }
            set { _levelTargetScore = value; }
        }

        /// <summary>
        /// The target time for this level. How much time that is required to complete the level
        /// </summary>
        public int LevelTargetTime
        {
            get { return _levelTargetTime; }
            set { _levelTargetTime = value; }
        }

        /// <summary>
        /// Text value for the level. Used in a GameText object to display the current level on screen
        /// </summary>
        public GameText LevelText
        {
            get
            {
                // A LevelText set to null is replaced with a bare GameText on the next read.
                if (_levelText == null)
                {
                    _levelText = new GameText();
                }
                // Every read overwrites Value with LevelNumber, so any text set directly on this
                // object does not last past the next get.
                _levelText.Value = LevelNumber.ToString();
                return _levelText;
            }
            set { _levelText = value; }
        }

        /// <summary>
        /// Copies the numeric settings only. The copy builds its own LevelText in its constructor
        /// and shares no text object with this level.
        /// </summary>
        public GameLevel GetCopy()
        {
            return new GameLevel()
            {
                LevelNumber = this.LevelNumber,
                LevelSpeed = this.LevelSpeed,
                LevelTargetScore = this.LevelTargetScore,
                LevelTargetTime = this.LevelTargetTime,
                ScorePerItem = this.ScorePerItem
            };
        }
    }
}
