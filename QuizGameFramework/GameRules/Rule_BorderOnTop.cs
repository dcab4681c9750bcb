/*
 * Keeps a full-window border sprite drawn above the other screen graphics by removing it and
 * adding it again, then redisplays the round and question time texts so they sit over the border.
 * The sprite is shared through a static field, set by SetBorder or by the string constructor; the
 * parameterless constructor relies on a border already being set. The rule matches on every check,
 * so every Action repeats the re-layering.
 */
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameGraphics;

namespace QuizGameFramework.GameRules
{
    public class Rule_BorderOnTop : GameRule
    {
        public static GameSprite Border;

        public static void SetBorder(string borderName)
        {
            Border = new GameSprite("Border*", TextureStore.GetTexture(borderName), 0, 0);
            // The size is taken from the window dimensions when the sprite is created.
            Border.Position = new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
        }

        public static void ShowBorder()
        {
            // ShowBorder does nothing until a border has been set.
            if (Border != null)
            {
                SpriteBatchActions.RemoveScreenGraphics(Border);
                SpriteBatchActions.AddScreenGraphics(Border, false);
                RoundTimeRemainText.Display();
                QuestionTimeRemainText.Display();
            }
        }
        public Rule_BorderOnTop(string borderName)
            : base("Rule_BorderOnTop", "Rule_BorderOnTop")
        {
            Border = new GameSprite("Border*", TextureStore.GetTexture(borderName), 0, 0); 
            Border.Position = new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
            
        }

        public Rule_BorderOnTop()
            : base("Rule_BorderOnTop", "Rule_BorderOnTop")
        {

        }

        public override void Check()
        {
            this.CriteriaMatched = true;
        }

        public override void Action()
        {
            SpriteBatchActions.RemoveScreenGraphics(Border);
            SpriteBatchActions.AddScreenGraphics(Border, false);
            RoundTimeRemainText.Display();
            QuestionTimeRemainText.Display();
        }
    }
}
