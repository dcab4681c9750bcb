/*
 * Enumerates question styles, such as text, picture, animation and hidden boxes, along with
 * highest-value and lowest-value comparisons.
 */
namespace QuizGameFramework.GameObjects.Questions
{
    public enum QuestionFormat
    {
        TEXT_QUESTION,
        PICTURE_QUESTION,
        ANIMATION_QUESTION,
        TRUE_FALSE,       
        A_OR_B,
        PICTURE_QUESTION_HIDDEN_BOXES,
        HIGHEST_VALUE,
        LOWEST_VALUE,
        PICTURE_ANSWER,
        PICTURE_ANSWER_HIGHEST_VALUE,
        PICTURE_ANSWER_LOWEST_VALUE,
        animalNoises
        
    }
}
