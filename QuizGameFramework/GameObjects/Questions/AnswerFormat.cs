/*
 * Enumerates the answer formats, from keyboard entry and multiple choice to picture- and
 * value-based answers.
 */
namespace QuizGameFramework.GameObjects.Questions
{
    public enum AnswerFormat
    {
        KEYBOARD_LETTERS,
        MULTPLE_CHOICE_ANSWERS,
        TRUE_FALSE,
        A_OR_B,
        HANGMAN,
        KEYBOARD_NUMBERS,
        PICTURES,
        ANSWER_VALUES,
        PICTURE_ANSWER_VALUES,
        imageText
    }
}
