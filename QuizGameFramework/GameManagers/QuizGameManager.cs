using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameObjects.GameManagers;
using GameObjects.GameGraphics;
using GameObjects.GameRules;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GamePlayers.Keyboard;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameRules;

namespace QuizGameFramework.GameManagers
{
    /// <summary>
    /// Methods that control the managing of the Current Quiz Game
    /// </summary>
    public static class QuizGameManager
    {
        /// <summary>
        /// A list of one or more rounds that comprise a Quiz Game
        /// </summary>
        public static List<QuizRound> QuizRounds = new List<QuizRound>(); 
        /// <summary>
        /// Marker to determine if a pregame short introduction is displayed
        /// </summary>
        public static bool ShowRoundInfo = true;

        /// <summary>
        /// The Rule that determines at the end of a round if the player succeeded in the round
        /// and proceeded to the next round.
        /// </summary>
        public static Rule_EndRoundAsLevel EndRoundAsLevelRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule waits for any keypresses to display a press as a button press and then
        /// submit that answer as an answer.
        /// </summary>
        public static Rule_AnswerSubmitButtonPress answerSubmitButtonRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule listens for any keypresses to process them as a keypad of text
        /// </summary>
        public static Rule_KeyboardRecordInput keyboardInputRule;

        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule checks if the player has gotten a specific number of correct answers.
        /// </summary>
        public static Rule_RoundCorrectAnswerTarget RoundCorrectAnswerTargetRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule checks if the player has got too many wrong answers
        /// </summary>
        public static Rule_RoundWrongAnswerTarget RoundWrongAnswerTargetRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule that tracks the number of questions asked/displayed and
        /// stops the round when the limit has been reached.
        /// </summary>
        public static Rule_RoundAllQuestionsComplete RoundAllQuestionsCompleteRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule that checks if the player answered too many wrong causing the 
        /// players score to reach zero.
        /// </summary>
        public static Rule_RoundScoreHitZero RoundScoreHitZeroRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule checks whether the score of the player has reached the score
        /// target required for completion of the level.
        /// </summary>
        public static Rule_RoundScoreHitTarget RoundScoreHitTargetRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        ///   The rule logic to check if the elapsed time for the round exceeds the time allowed for that round.
        /// </summary>
        public static Rule_RoundTimeAllowed RoundTimeAllowedRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule that tracks the time allocated per question before a
        /// question is marked as wrong.
        /// </summary>
        public static Rule_QuestionTimeAllowed QuestionTimeAllowedRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// Used as a break in between rounds to prepare the Framework for the Next Round.
        /// </summary>
        public static Rule_IntroduceRound IntroduceRoundRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule to check if the round is complete (and do various endround actions such
        /// as going to the next round, ask for next question, remove text/keyboard etc.)
        /// </summary>
        public static Rule_RoundIsComplete RoundIsCompleteRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// The rule logic to check if the round has ended
        /// </summary>
        public static Rule_RoundAsLevelIsComplete RoundAsLevelIsCompleteRule;
        /// <summary>
        /// Generic call for a "rule" (any event being fired IF a condition is met)
        /// Rule to summarise the Level Success or Failure
        /// </summary>
        public static Rule_IntroduceRoundAsLevel IntroduceRoundAsLevelRule;

        /// <summary>
        /// The TopScore the Player has achieved
        /// </summary>
        public static int TopScore
        {
            get { return QuizGameManager.topScore; }
            set { QuizGameManager.topScore = value; }
        }

        /// <summary>
        /// Total Score of player in current game
        /// </summary>
        public static int TotalScore
        {
            // Reads never return a negative score, because the setter clamps.
            get { return QuizGameManager.totalScore; }
            set
            {
                QuizGameManager.totalScore = value;

                // Clamped at zero: for example, a score of 3 minus a 5-point reduction stores 0,
                // not -2. Writes to the field itself skip this.
                if (QuizGameManager.totalScore < 0)
                {
                    QuizGameManager.totalScore = 0;
                }
            }
        }

        /// <summary>
        /// Total number of Questions Right the player has gotten (in current game)
        /// </summary>
        public static int TotalQuestionsRight
        {
            get { return QuizGameManager.totalQuestionsRight; }
            set { QuizGameManager.totalQuestionsRight = value; }
        }
        /// <summary>
        /// Total number of Questions Wrong the player has gotten (in current game)
        /// </summary>
        public static int TotalQuestionsWrong
        {
            get { return QuizGameManager.totalQuestionsWrong; }
            set { QuizGameManager.totalQuestionsWrong = value; }
        }
        /// <summary>
        /// Total number of Questions Asked to the Player (in current game)
        /// </summary>
        public static int TotalNumberOfQuestionsAsked
        {
            get { return QuizGameManager.totalNumberOfQuestionsAsked; }
            set { QuizGameManager.totalNumberOfQuestionsAsked = value; }
        }

        /// <summary>
        /// Gets the current round based on the RoundNumber
        /// </summary>
        public static QuizRound CurrentRound
        {
            // The List indexer throws ArgumentOutOfRangeException while CurrentRoundNumber is -1,
            // before the first round is prepared, or past the last round.
            get { return QuizRounds[CurrentRoundNumber]; }
        }

        /// <summary>
        /// Method for starting a completely new game. sets the progress back to starting
        /// values (zeros or blank)
        /// </summary>
        public static void StartNewGame()
        {
            GameManager.ResetGamePadInput();
            
            // -1 makes the increment in PrepareNextRound land on round 0, and makes EndRound skip
            // its cleanup on this call.
            QuizGameManager.CurrentRoundNumber = -1;

            TotalScore = 0;
            TotalQuestionsRight = 0;
            TotalQuestionsWrong = 0;
            TotalNumberOfQuestionsAsked = 0;

            PrepareNextRound();
        }
        /// <summary>
        /// Method for setting up the framework ready for the next round
        /// </summary>
        public static void PrepareNextRound()
        {
            //next round if any are available, else the game is over
            if (QuizGameManager.CurrentRoundNumber < QuizGameManager.QuizRounds.Count - 1)
            {
                // EndRound runs before the increment because its ">= 0" guard is what skips
                // cleanup on the first round. With 3 rounds, the game advances while the index is
                // -1, 0 or 1. With no rounds, -1 < -1 fails and EndGame runs at once.
                EndRound();
                CurrentRoundNumber++;
                IntroduceCurrentRound();
            }
            else
            {
                EndGame();
            }
        }

        /// <summary>
        /// Once the round sprite has completed introducing the round...start the round
        /// </summary>
        public static void StartCurrentRound()
        {
            // Called by the intro rules once their display time is over.
            GameManager.ResetGamePadInput();
            
            QuizGameManager.CurrentRound.RoundComplete = false;
            QuizGameManager.CurrentRound.RoundCompleteAndProceed = false;

            // The intro rule is registered as an after-update rule, so it is removed from that
            // list.
            GameRuleManager.RemoveAfterUpdateRule(QuizGameManager.IntroduceRoundRule);

            // A non-null RoundAsLevelIsCompleteRule is the levels-mode flag. EndRound unregisters
            // it but never nulls the field, so once set, every later round gets a fresh one. If it
            // is null, each round uses Rule_RoundIsComplete instead.
            if (QuizGameManager.RoundAsLevelIsCompleteRule != null)
            {
                QuizGameManager.RoundAsLevelIsCompleteRule = new Rule_RoundAsLevelIsComplete();
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundAsLevelIsCompleteRule);
            }
            else
            {
                QuizGameManager.RoundIsCompleteRule = new Rule_RoundIsComplete();
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundIsCompleteRule);
            }

            // Per-round counters restart here. A level repeated after failure in
            // Rule_EndRoundAsLevel starts from zero, while the game totals keep their values.
            QuizGameManager.CurrentRound.AnswersCorrect = 0;
            QuizGameManager.CurrentRound.AnswersWrong = 0;
            QuizGameManager.CurrentRound.NumberOfQuestionsAsked = 0;

            QuizGameManager.CurrentRound.RoundStartTime = DateTime.Now;

            QuizGameManager.CurrentRound.RoundScore = QuizGameManager.CurrentRound.StartingRoundScore;

            // -1 means no target; 0 or above arms the rule.
            if (QuizGameManager.CurrentRound.AnswersCorrectTarget > -1)
            {
                QuizGameManager.RoundCorrectAnswerTargetRule = new Rule_RoundCorrectAnswerTarget();
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundCorrectAnswerTargetRule);
            }

            if (QuizGameManager.CurrentRound.AnswersWrongTarget > -1)
            {
                QuizGameManager.RoundWrongAnswerTargetRule = new Rule_RoundWrongAnswerTarget();
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundWrongAnswerTargetRule);
            }

            if (QuizGameManager.CurrentRound.NumberOfQuestionsToAsk > 0)
            {
                QuizGameManager.RoundAllQuestionsCompleteRule = new Rule_RoundAllQuestionsComplete();
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundAllQuestionsCompleteRule);
            }

            // The score-hit-zero rule is only armed when wrong answers cost points.
            if (QuizGameManager.CurrentRound.QuestionWrongScoreReduction > 0)
            {
                QuizGameManager.RoundScoreHitZeroRule = new Rule_RoundScoreHitZero();
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundScoreHitZeroRule);
            }

            if (QuizGameManager.CurrentRound.RoundScoreTarget > 0)
            {
                QuizGameManager.RoundScoreHitTargetRule = new Rule_RoundScoreHitTarget();
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundScoreHitTargetRule);
            }

            if (QuizGameManager.CurrentRound.RoundTimeLimit != null)
            {
                // SetUp runs again before the timer rule is created. Display shows nothing until
                // the rule has written a value.
                GameGraphics.RoundTimeRemainText.SetUp();
                QuizGameManager.RoundTimeAllowedRule = new Rule_RoundTimeAllowed(QuizGameManager.CurrentRound.RoundTimeLimit.Value);
                GameRuleManager.AddBeforeUpdateRule(QuizGameManager.RoundTimeAllowedRule);
                GameGraphics.RoundTimeRemainText.Display();
            }

            if (QuizGameManager.CurrentRound.QuestionsTimeLimit != null)
            {
                // Only the text is shown here. The per-question timing rule is created for each
                // question in DisplayNextQuestion.
                GameGraphics.QuestionTimeRemainText.Display();
            }

            DisplayNextQuestion();
        }
        /// <summary>
        /// Ends the game and stops outstanding rule monitoring in QuizFramework.
        /// </summary>
        private static void EndGame()
        {
            // Delegates to EndOfGameRule, which defaults to Basic_EndGameManager and can be
            // replaced to change how the game ends.
            QuizGameManager.EndOfGameRule.EndGame();
        }
        /// <summary>
        /// The Initial Setup of the Game the player sees
        /// </summary>
        public static void SetupQuizGameManager()
        {
            GameManager.ResetGamePadInput();
            
            // This instance is replaced by a new one for each keyboard question in DisplayAnswers.
            QuizGameManager.keyboardInputRule = new Rule_KeyboardRecordInput();

            // The SetUp calls read the font fields at this point, so custom fonts must be assigned
            // before this method runs.
            GameGraphics.QuestionText.SetUp();
            GameGraphics.QuestionPicture.SetUp();
            GameGraphics.QuestionAnimation.SetUp();
            GameGraphics.SubmitAnswerButton.SetUp();
            
            QuestionResultManager.SetupResultPictures();
            
            GameGraphics.RoundTimeRemainText.SetUp();
            GameGraphics.QuestionTimeRemainText.SetUp();
            
            GameKeyboard.AddLettersKeyBoardAsGameSprites();
            // The keyboard is built and positioned 400 pixels above the bottom of the window, then
            // removed until DisplayKeyboard adds it again. For example, an 800-high window gives y
            // = 400.
            GameKeyboard.SetKeyboardLocation(new Vector2(50, global::GameObjects.GameManager.SharedValues.Game.Window.ClientBounds.Height - 400));
            GameKeyboard.RemoveKeyBoard();
            
            GameGraphics.RoundDetails.SetUp();
            GameGraphics.RoundAsLevelDetails.SetUp();
            GameGraphics.EndRoundAsLevelSummary.SetUp();
        }

        /// <summary>
        /// Features setup of intro round rule (below)
        /// </summary>
        private static void SetupIntroduceRoundRule()
        {
            QuizGameManager.IntroduceRoundRule = new Rule_IntroduceRound();
        }

        /// <summary>
        /// Introduces the current round before it starts: as a level when the game plays its rounds as levels
        /// (it has set RoundAsLevelIsCompleteRule), else as a round
        /// </summary>
        public static void IntroduceCurrentRound()
        {
            // Uses the same levels-mode flag as StartCurrentRound. Both intro rules go on the
            // after-update list.
            if (QuizGameManager.RoundAsLevelIsCompleteRule != null)
            {
                QuizGameManager.IntroduceRoundAsLevelRule = new Rule_IntroduceRoundAsLevel();
                GameRuleManager.AddAfterUpdateRule(QuizGameManager.IntroduceRoundAsLevelRule);
            }
            else
            {
                SetupIntroduceRoundRule();
                GameRuleManager.AddAfterUpdateRule(IntroduceRoundRule);
            }
        }

        /// <summary>
        /// Method to set the framework back to a blank state for the next question.
        /// </summary>
        public static void ClearQuestion()
        {
            ClearQuestion(true);
        }

        /// <summary>
        /// Method to set the framework back to a blank state for the next question.
        /// </summary>
        public static void ClearQuestion(bool clearScreen)
        {
            // Input rules, keyboard text, the submit button and touch boxes are always removed.
            // Question graphics and the whole screen are cleared only when clearScreen is true.
            GameManager.ResetGamePadInput();
            
            GameRuleManager.RemoveBeforeUpdateRule(QuestionTimeAllowedRule);
            GameRuleManager.RemoveBeforeUpdateRule(answerSubmitButtonRule);
            GameRuleManager.RemoveBeforeUpdateRule(keyboardInputRule);
            KeyboardOutputText.Remove();
            GameGraphics.SubmitAnswerButton.Remove();
            GameRuleManager.RemoveBeforeUpdateRule(rulePressBox);

            if (clearScreen)
            {
                GameGraphics.QuestionText.Remove();
                GameGraphics.QuestionPicture.Remove();
                GameGraphics.QuestionAnimation.Remove();
                GameGraphics.AnswerBoxes.Remove();
                GameGraphics.SubmitAnswerButton.Remove();
                GameGraphics.QuestionTimeRemainText.Remove();
                GameGraphics.RoundTimeRemainText.Remove();
                global::GameObjects.GameGraphics.SpriteBatchActions.ClearScreenGraphics();
            }
            
            GamePlayerTouchBoxes.ClearAllTouchBoxes();
        }

        /// <summary>
        /// Method to display the Keyboard for data entry during gameplay.
        /// </summary>
        public static void DisplayKeyboard()
        {
            GameKeyboard.AddLettersKeyBoardAsGameSprites();
        }

        /// <summary>
        /// The Displayed Question Answers which are a means for the player to select and submit 
        /// an answer to the question.
        /// </summary>
        /// <param name="DisplayedAnswers"></param>
        public static void DisplayAnswers(List<QuestionAnswer> DisplayedAnswers)
        {
            // Formats not listed display nothing and register no input rule.
            switch (QuizGameManager.QuizRounds[CurrentRoundNumber].AnswerFormat)
            {
                case AnswerFormat.KEYBOARD_LETTERS:
                    DisplayKeyboard();

                    KeyboardOutputText.Display();

                    // The input rule and the submit rule are both handed KeyboardOutputText.Text
                    // by reference.
                    keyboardInputRule = new Rule_KeyboardRecordInput(ref KeyboardOutputText.Text);
                    GameRuleManager.AddBeforeUpdateRule(keyboardInputRule);

                    GameGraphics.SubmitAnswerButton.Display();

                    answerSubmitButtonRule = new Rule_AnswerSubmitButtonPress(ref KeyboardOutputText.Text);
                    GameRuleManager.AddBeforeUpdateRule(answerSubmitButtonRule);

                    break;
                case AnswerFormat.MULTPLE_CHOICE_ANSWERS:
                    GameGraphics.AnswerBoxes.Display();
                    // rulePressBox is one shared instance, added again for each question and
                    // removed by ClearQuestion.
                    GameRuleManager.AddBeforeUpdateRule(rulePressBox);
                    break;
                case AnswerFormat.TRUE_FALSE:
                    GameGraphics.AnswerBoxes.Display();
                    GameRuleManager.AddBeforeUpdateRule(rulePressBox);
                    break;
                case AnswerFormat.A_OR_B:
                    GameGraphics.AnswerBoxes.Display();
                    GameRuleManager.AddBeforeUpdateRule(rulePressBox);
                    break;
                case AnswerFormat.ANSWER_VALUES:
                    GameGraphics.AnswerBoxes.Display();
                    GameRuleManager.AddBeforeUpdateRule(rulePressBox);
                    break;
                case AnswerFormat.PICTURE_ANSWER_VALUES:
                    GameGraphics.AnswerBoxes.Display();
                    GameRuleManager.AddBeforeUpdateRule(rulePressBox);
                    break;
                case AnswerFormat.PICTURES:
                    GameGraphics.AnswerBoxes.Display();
                    GameRuleManager.AddBeforeUpdateRule(rulePressBox);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Method to perform the action required to display the next Question.
        /// </summary>
        public static void DisplayNextQuestion()
        {
            GameManager.ResetGamePadInput();

            while ((global::GameObjects.GameManager.SharedValues.Players[0].GamePad.CurrentlyPressedIds != null || (global::GameObjects.GameManager.SharedValues.Players[0].GamePad.CurrentlyPressedIds != null && global::GameObjects.GameManager.SharedValues.Players[0].GamePad.CurrentlyPressedIds.Count > 0)) && (global::GameObjects.GameManager.SharedValues.Players[0].GamePad.CurrentlyPressed != null || (global::GameObjects.GameManager.SharedValues.Players[0].GamePad.CurrentlyPressed != null && global::GameObjects.GameManager.SharedValues.Players[0].GamePad.CurrentlyPressed.Count > 0)))
            { }

            // The screen is emptied before the question and answers are drawn.
            global::GameObjects.GameGraphics.SpriteBatchActions.ClearScreenGraphics();

            //Remove the intro rule for the new round
            if (GameRuleManager.BeforeUpdateRules.Contains(IntroduceRoundRule))
            {
                GameRuleManager.RemoveBeforeUpdateRule(IntroduceRoundRule);
            }

            //Get the Current Question
            QuestionsStore.CurrentQuestion = QuestionsStore.GetQuestion(QuizGameManager.QuizRounds[QuizGameManager.CurrentRoundNumber].QuestionFormat, QuizGameManager.QuizRounds[QuizGameManager.CurrentRoundNumber].QuestionTopic);

            //Null Check...incase there are no questions available and instead an error is given to the player.
            if (QuestionsStore.CurrentQuestion != null)
            {
                // Called again after each step that adds screen graphics, so moving a display step
                // means moving its ShowBorder call too.
                Rule_BorderOnTop.ShowBorder();
                QuestionsStore.CurrentQuestion.DisplayQuestion();
                Rule_BorderOnTop.ShowBorder();
                QuestionsStore.CurrentQuestion.DisplayAnswers();
                Rule_BorderOnTop.ShowBorder();

                //Questions Time Limit Check
                if (QuizGameManager.CurrentRound.QuestionsTimeLimit != null)
                {
                    // A new question timer is created for each question; ClearQuestion removes the
                    // previous one.
                    QuizGameManager.QuestionTimeAllowedRule = new Rule_QuestionTimeAllowed(QuizGameManager.CurrentRound.QuestionsTimeLimit.Value);
                    GameRuleManager.AddBeforeUpdateRule(QuizGameManager.QuestionTimeAllowedRule);

                    GameGraphics.QuestionTimeRemainText.Display();
                }

                //Round Time Limit Reset
                if (QuizGameManager.CurrentRound.RoundTimeLimit != null)
                {
                    //Prevents the Round Timer ending the round if the 1st question is submitted before the round has really started (ie it displays durring the round introduction sprite).
                    if (QuizGameFramework.GameGraphics.RoundTimeRemainText.Text != null && QuizGameFramework.GameGraphics.RoundTimeRemainText.Text.Value != null && QuizGameFramework.GameGraphics.RoundTimeRemainText.Text.Value.Length < 1)
                    {
                        GameRuleManager.RemoveBeforeUpdateRule(RoundTimeAllowedRule);
                        GameGraphics.RoundTimeRemainText.SetUp();
                        RoundTimeAllowedRule = new Rule_RoundTimeAllowed(QuizGameManager.CurrentRound.RoundTimeLimit.Value);
                        GameRuleManager.AddBeforeUpdateRule(RoundTimeAllowedRule);
                        GameGraphics.RoundTimeRemainText.Display();
                    }
                }

                Rule_BorderOnTop.ShowBorder();
            }

        }

        /// <summary>
        /// Checks the answer and determines the outcome of the question and the overall score.
        /// </summary>
        /// <param name="answer"></param>
        public static void SubmitAnswer(String answer)
        {
            GameManager.ResetGamePadInput();
            
            // Question-only rules, such as the animation's Rule_KeepPictureSize, are dropped
            // before grading.
            QuizGameManager.RemoveTemporaryRules();

            // Requires a current question; DisplayNextQuestion leaves CurrentQuestion null when
            // none is available.
            QuizGameManager.LastQuestionResult = QuestionsStore.CurrentQuestion.MakeGuess(answer);

            if (QuizGameManager.LastQuestionResult == true)
            {
                QuizGameManager.CurrentRound.AnswersCorrect++;
                // For example, RoundScore 10 with a 5-point addition becomes 15. TotalScore gets
                // the same addition.
                QuizGameManager.CurrentRound.RoundScore = QuizGameManager.CurrentRound.RoundScore + QuizGameManager.CurrentRound.QuestionCorrectScoreAddition;
                QuizGameManager.TotalScore = QuizGameManager.TotalScore + QuizGameManager.CurrentRound.QuestionCorrectScoreAddition;
                QuizGameManager.TotalQuestionsRight++;
            }
            else
            {
                // TotalScore is clamped at 0 by its setter; RoundScore is assigned directly.
                QuizGameManager.CurrentRound.RoundScore = QuizGameManager.CurrentRound.RoundScore - QuizGameManager.CurrentRound.QuestionWrongScoreReduction;
                QuizGameManager.TotalScore = QuizGameManager.TotalScore - QuizGameManager.CurrentRound.QuestionWrongScoreReduction;
                QuizGameManager.CurrentRound.AnswersWrong++;
                QuizGameManager.TotalQuestionsWrong++;
            }
            QuizGameManager.CurrentRound.NumberOfQuestionsAsked++;
            QuizGameManager.TotalNumberOfQuestionsAsked++;
            
            // Runs after all counters and scores are updated, so the result display sees the final
            // values.
            QuestionResultManager.DisplayQuestionResultSprite();
        }

        /// <summary>
        /// When a timer for a question gets past the times allocated for it by the round,
        /// this is the action taken as a result of that.
        /// </summary>
        public static void QuestionTimedOut()
        {
            GameManager.ResetGamePadInput();
            
            // The timeout goes through SubmitAnswer with an empty answer, so it updates counters
            // and scores like any other submission.
            QuizGameManager.SubmitAnswer("");
        }

        /// <summary>
        /// When a round reaches its time limit...this method provides the required actions.
        /// </summary>
        public static void RoundTimedOut()
        {
            GameManager.ResetGamePadInput();
            
            // Both completion flags are set, then the whole game ends rather than moving to the
            // next round.
            QuizGameManager.CurrentRound.RoundComplete = true;
            QuizGameManager.CurrentRound.RoundCompleteAndProceed = true;

            EndGame();
        }
        /// <summary>
        /// Removes all Round specific Rules preparing for futher rule creation in a possibly new round
        /// </summary>
        public static void EndRound()
        {
            // Skipped while the index is -1, so nothing is cleaned up before the first round.
            if (CurrentRoundNumber >= 0)
            {
                GameManager.ResetGamePadInput();

                // Clears the whole screen along with the question's input rules.
                QuizGameManager.ClearQuestion();

                GameRuleManager.RemoveBeforeUpdateRule(EndRoundAsLevelRule);

                // The intro rule is removed from both lists, since it is registered as an
                // after-update rule.
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.IntroduceRoundRule);
                GameRuleManager.RemoveAfterUpdateRule(QuizGameManager.IntroduceRoundRule);

                // The fields are left pointing at the removed rules; the next StartCurrentRound
                // replaces only the ones that round arms.
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundTimeAllowedRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.QuestionTimeAllowedRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundIsCompleteRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundAsLevelIsCompleteRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundCorrectAnswerTargetRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundWrongAnswerTargetRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundAllQuestionsCompleteRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundScoreHitZeroRule);
                GameRuleManager.RemoveBeforeUpdateRule(QuizGameManager.RoundScoreHitTargetRule);
            }
        }

        /// <summary>
        /// Removed all Game Specific Rules for the current Round and puts steps in rule to
        /// initiate an intro and then proceed to the next round.
        /// </summary>
        public static void EndRoundAsLevel()
        {
            GameManager.ResetGamePadInput();
            
            // Shows the level summary for 15 seconds. The rule then ends the round and either
            // advances or repeats the same level.
            EndRoundAsLevelRule = new Rule_EndRoundAsLevel();
            GameRuleManager.AddBeforeUpdateRule(EndRoundAsLevelRule);
        }

        /// <summary>
        /// Rules specific to a question are removed at the end of a Question.
        /// </summary>
        public static void RemoveTemporaryRules()
        {
            // AddTemporaryRule puts each rule in both lists, so each rule is removed from
            // BeforeUpdateRules here before the list is replaced.
            foreach (GameRule rule in QuizGameManager.TemporaryRules)
            {
                GameRuleManager.BeforeUpdateRules.Remove(rule);
            }
            QuizGameManager.TemporaryRules = new List<GameRule>();
        }

        /// <summary>
        /// Adds a Question Specific Rule that is removed at the end of a question
        /// </summary>
        /// <param name="rule"></param>
        internal static void AddTemporaryRule(GameRule rule)
        {
            QuizGameManager.TemporaryRules.Add(rule);
            GameRuleManager.AddBeforeUpdateRule(rule);
        }
        /// <summary>
        /// List of Question Specific Rules that are removed at the end of a question
        /// </summary>
        public static List<GameRule> TemporaryRules = new List<GameRule>();

        /// <summary>
        /// A spare font for if additional fonts are required
        /// </summary>
        public static SpriteFont AdditionalFont = null;

        /// <summary>
        /// Font of the question text
        /// </summary>
        public static SpriteFont QuestionFont = global::GameObjects.GameManager.SharedValues.Font;
        /// <summary>
        /// Font of the displayed text answers
        /// </summary>
        public static SpriteFont AnswersFont = global::GameObjects.GameManager.SharedValues.Font;
        /// <summary>
        /// Font of the displayed timers
        /// </summary>
        public static SpriteFont TimerFont = global::GameObjects.GameManager.SharedValues.Font;
        /// <summary>
        /// Font of the teaser introduction to a round
        /// </summary>
        public static SpriteFont RoundIntroFont = global::GameObjects.GameManager.SharedValues.Font;


        /// <summary>
        /// The round that the game is currently displaying...
        /// </summary>
        public static int CurrentRoundNumber = -1;
        
        /// <summary>
        /// The result of the last question the player submitted an answer to.
        /// </summary>
        public static bool LastQuestionResult = false;

        /// <summary>
        /// The manager that ends the game once no rounds remain or the round time runs out.
        /// </summary>
        public static EndGameManager EndOfGameRule = new Basic_EndGameManager();

        #region Score and Answer Bits
        /// <summary>
        /// totals variables....
        /// these are methods that keep a running track of the progress of the players
        /// </summary>
        private static int topScore = 0;
        /// <summary>
        /// Kept at or above 0 only when written through TotalScore.
        /// </summary>
        private static int totalScore = 0;
        private static int totalQuestionsRight = 0;
        private static int totalQuestionsWrong = 0;
        private static int totalNumberOfQuestionsAsked = 0;
        #endregion

        /// <summary>
        /// Class general rule for pressing an answer box.
        /// </summary>
        public static GameRule rulePressBox = new Rule_AnswerBoxPress();
    }

    /// <summary>
    /// Rule to summarise the Level Success or Failure
    /// </summary>
    public class Rule_EndRoundAsLevel : GameRule
    {
        /// <summary>
        /// Information regarding how the level's success was determined
        /// </summary>
        DateTime expireTime;
        /// <summary>
        /// TimeSpan(days, hours, minutes, seconds): 15 seconds of display.
        /// </summary>
        TimeSpan displayLength = new TimeSpan(0, 0, 0, 15);

        /// <summary>
        /// Constructor that places a sprite summarising the level's success or failure.
        /// </summary>
        public Rule_EndRoundAsLevel()
            : base("Rule_EndRoundAsLevel", "Summary of the previous Level Success or Failure")
        {
            // The countdown starts when the rule is constructed, not at its first Check.
            this.expireTime = DateTime.Now + displayLength;
            GameGraphics.EndRoundAsLevelSummary.Display();
        }

        /// <summary>
        /// Check for the rule logic
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;

            // Matches only once the time is strictly past expiry.
            if (this.expireTime < DateTime.Now)
            {
                CriteriaMatched = true;
            }
        }

        /// <summary>
        /// Action for when the rule logic criteria is reached.
        /// </summary>
        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.EndRound();

                // On failure, CurrentRoundNumber is unchanged, so the same round is introduced
                // again. StartCurrentRound then resets its counters.
                if (QuizGameManager.CurrentRound.RoundSuccess)
                {
                    QuizGameManager.PrepareNextRound();
                }
                else
                {
                    QuizGameManager.IntroduceCurrentRound();
                }

                // Marked for removal and reset so Action cannot run twice.
                RemoveMe = true;
                CriteriaMatched = false;
            }
        }
    }
    /// <summary>
    /// Used as a break in between rounds to prepare the Framework for the Next Round.
    /// </summary>
    public class Rule_IntroduceRound : GameRule
    {
        /// <summary>
        /// Information about the rule that summarises the round about to take place.
        /// </summary>
        DateTime expireTime;
        TimeSpan displayLength = new TimeSpan(0, 0, 0, 15);
        
        /// <summary>
        /// Constructor that places a sprite warning the player the round is about to
        /// begin along with the vital information about the game.
        /// </summary>
        public Rule_IntroduceRound()
            : base("Rule_IntroduceRound", "Introduce the current round")
        {
            // With ShowRoundInfo off, nothing is displayed and expireTime keeps its default.
            if (QuizGameManager.ShowRoundInfo)
            {
                this.expireTime = DateTime.Now + displayLength;
                GameGraphics.RoundDetails.Display();
            }
        }
        /// <summary>
        /// Check for the rule logic
        /// </summary>
        public override void Check()
        {
            // ShowRoundInfo is read on every Check. If it is turned on after construction, the
            // default expireTime (DateTime.MinValue) is already past, so the rule still matches at
            // once.
            if (QuizGameManager.ShowRoundInfo)
            {
                CriteriaMatched = false;
                if (this.expireTime < DateTime.Now)
                {
                    CriteriaMatched = true;
                }
            }
            else
            {
                // With no intro to show, the round starts on the first check.
                CriteriaMatched = true;
            }
        }

        /// <summary>
        /// Action for when the rule logic criteria is reached.
        /// </summary>
        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.StartCurrentRound();
                RemoveMe = true;
                CriteriaMatched = false;
            }
        }
    }
    /// <summary>
    /// Rule to introduce the current round as a level
    /// </summary>
    public class Rule_IntroduceRoundAsLevel : GameRule
    {
        /// <summary>
        /// Information about the rule that introduces the level about to take place.
        /// </summary>
        DateTime expireTime;
        TimeSpan displayLength = new TimeSpan(0, 0, 0, 15);

        /// <summary>
        /// Constructor that places a sprite warning the player the round is about to
        /// begin along with the vital information about the game.
        /// </summary>
        public Rule_IntroduceRoundAsLevel()
            : base("Rule_IntroduceRoundAsLevel", "Introduce the current round")
        {
            // Unlike Rule_IntroduceRound, the level summary is always shown; ShowRoundInfo is not
            // consulted.
            this.expireTime = DateTime.Now + displayLength;
            GameGraphics.RoundAsLevelDetails.Display();
        }

        /// <summary>
        /// Check for the rule logic
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;

            if (this.expireTime < DateTime.Now)
            {
                CriteriaMatched = true;
            }
        }

        /// <summary>
        /// Action for when the rule logic criteria is reached.
        /// </summary>
        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                // Starts the same round index that RoundAsLevelDetails just described.
                QuizGameManager.StartCurrentRound();
                RemoveMe = true;
                CriteriaMatched = false;
            }
        }
    }
}
