/*
 * Adds no behaviour of its own: the constructor passes the texture and the next screen straight to
 * LoadingScreen.
 */
using GameObjects.GameScreens;
using GameObjects.GameGraphics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using QuizGameFramework;

namespace QuizGameFramework.GameScreens
{
    public class QuizGameFrameworkLoadScreen : LoadingScreen
    {
        public QuizGameFrameworkLoadScreen(Texture2D texture, GameScreen nextScreen)
            : base(texture, nextScreen)
        {
        }
    }
}
