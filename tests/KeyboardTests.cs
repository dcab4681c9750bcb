/*
 * Plays a quiz round answered with the on-screen letter keyboard, driving it by taps at the
 * centres of key sprites. StartTyping loads the fish and chips text questions whose right answers
 * are all letters, switches to a KEYBOARD_LETTERS round and waits until the submit button is
 * drawn. Type and Submit then tap keys, and each waits for the typed text or the question count to
 * change. The tests read global state in KeyboardOutputText, QuizGameManager and GameKeyboard. The
 * layout test changes GameKeyboard's statics, including a private one through reflection, and
 * restores them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers.Keyboard;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameGraphics;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.QuestionSet;
using QuizGameFramework.GameObjects.Questions;
using Xunit;
using static ColourQuiz.Tests.QuizPlayScreen;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// A round answered by typing on the on-screen keyboard, on the phone's screen
    /// </summary>
    [Collection("Game")]
    public class KeyboardTests
    {
        private readonly GameDriver driver;

        public KeyboardTests(GameDriver driver)
        {
            this.driver = driver;
            // Only waits for loading here; each test that plays a round switches screens itself
            // through StartTyping.
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
        }

        /// <summary>
        /// The food set's text questions whose right answer is one word of letters, which the keyboard can type
        /// </summary>
        private static void LoadOneWordQuestions()
        {
            FoodQuestionSet1.AddQuestionsToStore();
            List<Question> oneWord = new List<Question>();
            // Takes questions until GetQuestion returns null, so the loop ends only once no such
            // question is left to hand out.
            for (Question question; (question = QuestionsStore.GetQuestion(QuestionFormat.TEXT_QUESTION, QuestionTopic.FISH_AND_CHIPS)) != null;)
            {
                // All is true on an empty sequence, so a question with no correct answer is kept.
                // char.IsLetter rejects spaces, so a two-word answer drops its question.
                if (question.PossibleAnswers.Where(answer => answer.Correct).All(answer => answer.Answer.Text.All(char.IsLetter)))
                {
                    oneWord.Add(question);
                }
            }
            // Only the filtered questions are added back, so the round can ask only one-word
            // questions.
            QuestionsStore.AddQuestions(oneWord);
        }

        private void StartTyping()
        {
            driver.Do(() => GameScreenManager.ChangeScreen(new QuizPlayScreen(LoadOneWordQuestions,
                Round(QuestionFormat.TEXT_QUESTION, QuestionTopic.FISH_AND_CHIPS, AnswerFormat.KEYBOARD_LETTERS))));
            // The round is treated as ready once the submit button is on screen.
            driver.StepUntil(() => SpriteBatchActions.ScreenGraphics.Contains(SubmitAnswerButton.Button), 5);
        }

        private static string Typed()
        {
            return KeyboardOutputText.Text.Value;
        }

        /// <summary>
        /// Taps the key on the screen after the keyboard's pause between keys, and waits until the typed text has changed
        /// </summary>
        private void Type(string key, string expected)
        {
            driver.StepFor(0.2);
            // The key's centre is read on the game side through Get, and the tap is sent from
            // outside Do.
            GameDriver.Tap(driver.Get(() => GameKeyboard.GetKeySprite(key).Position.Center));
            // Waits for the exact expected text, so a tap that is lost or doubled makes the wait
            // fail.
            driver.StepUntil(() => Typed() == expected, 2);
        }

        private void Submit()
        {
            GameDriver.Tap(driver.Get(() => SubmitAnswerButton.Button.Position.Center));
            // A count of 1 marks the first answer as judged, which both scoring tests check next.
            driver.StepUntil(() => QuizGameManager.TotalNumberOfQuestionsAsked == 1, 5);
        }

        [Fact]
        public void TheKeysAreAllOnTheScreenAndTheRightAnswerTypedAndSubmittedScores()
        {
            StartTyping();
            driver.Do(() => Assert.All(GameKeyboard.KeySprites.Keys, key =>
            {
                Assert.Contains(key, SpriteBatchActions.ScreenGraphics);
                Assert.True(key.Position.Width > 0 && key.Position.Height > 0);
                // Each key must be drawn, have a positive size and lie fully inside the viewport,
                // or the phone could not tap it.
                Assert.True(GameGraphicDevice.GraphicsDevice.Viewport.Bounds.Contains(key.Position));
            }));

            // Upper-cased so each character matches a key name such as "A".
            string answer = driver.Get(() => RightAnswer().ToUpper());
            for (int letter = 1; letter <= answer.Length; letter++)
            {
                // Each tap is expected to extend the text by one letter. An answer "ABC" expects
                // "A", then "AB", then "ABC".
                Type(answer[letter - 1].ToString(), answer.Substring(0, letter));
            }
            Submit();
            Assert.True(QuizGameManager.LastQuestionResult);
            // A right answer scores 10.
            Assert.Equal(10, QuizGameManager.TotalScore);
        }

        [Fact]
        public void AWrongAnswerTypedAndSubmittedScoresNothing()
        {
            StartTyping();
            Type("Q", "Q");
            Submit();
            Assert.False(QuizGameManager.LastQuestionResult);
            Assert.Equal(0, QuizGameManager.TotalScore);
        }

        [Fact]
        public void DeleteTakesTheLastLetterAndSpaceIsIgnoredAtTheStartAndAfterASpace()
        {
            StartTyping();
            Type("SPACE", "");
            // Type's wait already holds for "" before the key takes effect, so this extra stepping
            // rechecks that no space arrived late.
            driver.StepFor(0.5);
            Assert.Equal("", driver.Get(Typed));

            Type("A", "A");
            Type("SPACE", "A ");
            // A second space straight after a space leaves the text unchanged.
            Type("SPACE", "A ");
            driver.StepFor(0.5);
            Assert.Equal("A ", driver.Get(Typed));

            Type("B", "A B");
            Type("DELETE", "A ");
            Type("DELETE", "A");

            // Sets the text to a lone newline; one DELETE must then remove it and leave the text
            // empty.
            driver.Do(() => KeyboardOutputText.Text.Value = "\n");
            Type("DELETE", "");
        }

        [Fact]
        public void AQwertyKeyboardHasOneSpaceAndOneDeleteKeyOnItsLastRow()
        {
            driver.Do(() =>
            {
                // The private LineBreakLetters field is read through reflection so the finally
                // block can restore it, along with LettersOrder and NumberLettersWidth, after the
                // keyboard is rebuilt.
                FieldInfo lineBreakLetters = typeof(GameKeyboard).GetField("LineBreakLetters", BindingFlags.NonPublic | BindingFlags.Static);
                object lineBreaks = lineBreakLetters.GetValue(null);
                List<string> order = GameKeyboard.LettersOrder;
                int width = GameKeyboard.NumberLettersWidth;
                try
                {
                    GameKeyboard.AddLettersKeyBoardAsGameSprites(true, true, true);
                    GameKeyboard.SetKeyboardLocation(new Vector2(10, 300));
                    Assert.Single(GameKeyboard.InputLetters, letter => letter == "SPACE");
                    Assert.Single(GameKeyboard.InputLetters, letter => letter == "DELETE");
                    int lastRow = GameKeyboard.GetKeySprite("M").Position.Y;
                    // SPACE and DELETE share M's row, taken as the row of M's Y position.
                    Assert.Equal(lastRow, GameKeyboard.GetKeySprite("SPACE").Position.Y);
                    Assert.Equal(lastRow, GameKeyboard.GetKeySprite("DELETE").Position.Y);
                }
                finally
                {
                    lineBreakLetters.SetValue(null, lineBreaks);
                    GameKeyboard.LettersOrder = order;
                    GameKeyboard.NumberLettersWidth = width;
                }
            });
        }
    }
}
