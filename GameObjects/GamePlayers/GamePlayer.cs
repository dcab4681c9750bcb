/*
 * Holds one player's state: name, input pad, level, lives, score, energy, AI, animation, sprite,
 * target and dead flag. Several members build their objects on first use. Lives have no numeric
 * field; they are kept as the string of a GameText, so the shown count and the stored count are
 * one value. The Level and Score setters rewrite their text to match the number they carry. The
 * sprite getter takes the current animation's sprite on every read, so the sprite follows the
 * animation.
 */
using System;
using System.Linq;


using GameObjects.GameLevels;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using GameObjects.GameScores;
using GameObjects.GameItems.Items.EnergyBars;
using GameObjects.GamePlayers.AI;


namespace GameObjects.GamePlayers
{
    public class GamePlayer
    {

        GameLevel _level;

        GameText _lifesText = null;
        /// <summary>
        /// Created here, so Score is not null until a caller assigns one.
        /// </summary>
        GameScore _score = new GameScore();
        EnergyBar _energyBar;

        GamePlayerAI _gameAI;
        public string Name { get; set; }
        GamePlayerPad _gamePad;

        PlayerAnimation _playerAnimation;
        PlayerGameSprite _playerGameSprite;

        GamePlayer _targetPlayer;

        bool isDead = false;


        /// <summary>
        /// Construct a Player with name.
        /// </summary>
        /// <param name="name">Player Name</param>
        public GamePlayer(string name)
        {
            this.Name = name;
            this.GamePad = new GamePlayerPad(PlayerIndex.One);
        }

        public GamePlayer()
        {
            // A player with no given name gets a generated one made from a random number and a
            // trailing "*", and is bound to PlayerIndex.One.
            this.Name = "NO_NAME_PLAYER_" + SharedValues.RandomNumber(0, 1000000000) + "*";
            this.GamePad = new GamePlayerPad(PlayerIndex.One);
        }



        public GamePlayer(string name, PlayerIndex index)
        {
            this.Name = name;
            this.GamePad = new GamePlayerPad(index);
        }

        public GamePlayer(PlayerIndex index)
        {
            this.Name = "NO_NAME_PLAYER_" + SharedValues.RandomNumber(0, 1000000000) + "*";
            this.GamePad = new GamePlayerPad(index);
        }



        public GameLevel Level
        {
            get { return _level; }
            // Creates LevelText when missing, so after this setter the level always has a text
            // object. The text is replaced by the bare level number only when it does not already
            // contain that number: for level 3, "Level 3" is kept and "Level 2" becomes "3".
            set
            {
                _level = value;
                if (_level.LevelText == null)
                {
                    _level.LevelText = new GameText();
                }

                if (_level.LevelText != null)
                {
                    if (!_level.LevelText.Value.Contains(_level.LevelNumber.ToString()))
                    {
                        _level.LevelText.Value = _level.LevelNumber.ToString();
                    }
                }
            }
        }


        public GameText LifesText
        {
            get { return _lifesText; }
            set { _lifesText = value; }
        }



        /// <summary>
        /// Reads back the string in LifesText. It returns 0 when no text exists yet. Otherwise
        /// Convert.ToInt32 parses the text, which throws FormatException if the text is not a whole
        /// number.
        /// </summary>
        public int Lifes
        {
            get
            {
                if (LifesText == null)
                {
                    return 0;
                }

                return Convert.ToInt32(LifesText.Value);
            }

            set
            {
                SetLifes(value);
            }
        }



        /// <summary>
        /// Creates the lives text on first use, named "PlayerLives" and using the shared font, so
        /// setting Lifes is what makes the lives display exist. For example, Lifes = 3 stores "3",
        /// and reading Lifes then gives 3.
        /// </summary>
        private void SetLifes(int lifes)
        {
            if (LifesText == null)
            {
                this.LifesText = new GameText();
                LifesText.GraphicName = "PlayerLives";
                LifesText.TextFont = SharedValues.Font;
            }

            LifesText.Value = lifes.ToString();

        }




        public GameScore Score
        {
            get { return _score; }
            // Unlike Level, this setter creates no ScoreText. It only rewrites an existing text
            // whose value does not already contain the score, so "Score 40" is kept for a score of
            // 40 and anything else becomes "40".
            set
            {
                _score = value;
                if (_score.ScoreText != null)
                {
                    if (!_score.ScoreText.Value.Contains(_score.Value.ToString()))
                    {
                        _score.ScoreText.Value = _score.Value.ToString();
                    }
                }
            }
        }


        public EnergyBar EnergyBar
        {
            get { return _energyBar; }
            set { _energyBar = value; }
        }


        /// <summary>
        /// Passes straight through to EnergyBar.EnergyPercent. With no bar, reads return 0 and
        /// writes are dropped.
        /// </summary>
        public int Energy
        {
            get
            {
                if (EnergyBar != null)
                {
                    return EnergyBar.EnergyPercent;
                }
                return 0;
            }


            set
            {

                if (EnergyBar != null)
                {
                    EnergyBar.EnergyPercent = value;
                }
            }
        }





        public GamePlayerAI GameAI
        {
            get { return _gameAI; }
            set { _gameAI = value; }
        }


        public GamePlayerPad GamePad
        {
            get { return _gamePad; }
            set
            {
                _gamePad = value;
            }
        }




        public PlayerAnimation PlayerAnimation
        {
            // Created on first read, so this getter never returns null.
            get
            {
                if(_playerAnimation == null)
                {
                    _playerAnimation = new PlayerAnimation();
                }
                return _playerAnimation;
            }
            set { _playerAnimation = value; }
        }




        public PlayerGameSprite PlayerGameSprite
        {
            // The first read creates a wrapper whose sprite is named after the player's Name at
            // that moment; a later rename does not change it. Each read then swaps in the current
            // animation's sprite if one exists. The private field is checked rather than the
            // property, so this getter never creates an animation.
            get
            {
                if(_playerGameSprite == null)
                {
                    _playerGameSprite = new PlayerGameSprite();
                    _playerGameSprite.MySprite = new GameSprite();
                    _playerGameSprite.MySprite.GraphicName = Name;
                }

                if(_playerAnimation != null && _playerAnimation.MyCurrentAnimation != null)
                {
                    if(_playerAnimation.MyCurrentAnimation.MyGameSprite != null)
                    {
                        _playerGameSprite.MySprite = _playerAnimation.MyCurrentAnimation.MyGameSprite;
                    }
                }

                return _playerGameSprite;
            }
            set { _playerGameSprite = value; }
        }




        public GamePlayer TargetPlayer
        {
            get
            {
                return _targetPlayer;
            }
            set
            {
                _targetPlayer = value;
            }
        }


        public bool IsDead
        {
            get { return isDead; }
            set { isDead = value; }
        }
    }






}
