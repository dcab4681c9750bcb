/*
 * Names the stages a question passes through, from being asked to being closed.
 */
namespace QuizGameFramework.GameObjects.Questions
{
    public enum QuestionStage
    {
        QUESTION_ASKED,
        WAITING_FOR_REQUEST_TO_ANSWER,
        WAITING_FOR_ANSWERS,
        ALL_PLAYERS_ANSWERED,
        RESULTS_SETTLEMENT_IN_PROGRESS,
        QUESTION_CLOSED
    }
}
