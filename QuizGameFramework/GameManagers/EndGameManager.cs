/*
 * Base end-game manager whose overridable EndGame switches to the screen named by
 * GameScreenManager.ReturnToScreen.
 */
using GameObjects.GameScreens;

namespace QuizGameFramework.GameManagers
{
    public abstract class EndGameManager
    {
        public virtual void EndGame()
        {
            GameScreenManager.ChangeScreen(GameScreenManager.ReturnToScreen);
        }


    }
}
