/*
 * Concrete end-game manager that relies entirely on the inherited EndGame behaviour.
 */
namespace QuizGameFramework.GameManagers
{
    public class Basic_EndGameManager : EndGameManager
    {
    }
}
