/*
 * Title screen that holds a round template the player can adjust and a round count. The
 * constructor gives the template its defaults, and the full window acts as the START button. On
 * exit, the chosen template is written into the quiz manager as one or more rounds before the base
 * exit runs.
 */
using System.Collections.Generic;

using GameObjects;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameScreens;
using GameObjects.GamePlayers.GamePad;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.Questions;

using GameObjects.GameRules;

namespace QuizGameFramework.GameScreens.QuizGameFrameworkTitleScreens
{
    public class UserSelectionTitleScreen : MenuScreen
    {
        /// <summary>
        /// Computed once in the constructor from the default template, so later edits to the
        /// template do not update it.
        /// </summary>
        public int NumberOfPossibleQuestions;
        public QuizRound PlayerChosenRoundType = new QuizRound();
        public int NumberRounds = 1;

        public UserSelectionTitleScreen(GameScreen nextScreen):base(nextScreen)
        {
            PlayerChosenRoundType.AnswerFormat = AnswerFormat.imageText;
            PlayerChosenRoundType.NumberOfQuestionsToAsk = 0;
            PlayerChosenRoundType.QuestionCorrectScoreAddition = 1;
            PlayerChosenRoundType.QuestionFormat = QuestionFormat.animalNoises;
            PlayerChosenRoundType.QuestionsTimeLimit = null;
            PlayerChosenRoundType.QuestionTopic = QuestionTopic.ColourCodes;
            PlayerChosenRoundType.QuestionWrongScoreReduction = 0;
            PlayerChosenRoundType.RoundScoreTarget = 0;
            PlayerChosenRoundType.RoundTimeLimit = null;
            PlayerChosenRoundType.StartingRoundScore = 0;

            NumberOfPossibleQuestions = PlayerChosenRoundType.NumberOfPossibleQuestions();
        }

        public override void Initialize()
        {
            base.Initialize();

            //makes the title screen clickable, to start the quizz
            GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.START, new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight));
        }

        public override void Exit()
        {
            // A count of exactly one takes the single-round path; any other count, including zero
            // or a negative number, goes to the loop.
            if (NumberRounds == 1)
                SetOptionsSingleRound();
            else
                SetOptionsMultipleRounds();

            base.Exit();
        }

        public void SetOptionsSingleRound()
        {
            QuizGameManager.QuizRounds = new List<QuizRound>();
            QuizGameManager.QuizRounds.Add(PlayerChosenRoundType);
        }

        public void SetOptionsMultipleRounds()
        {
            QuizGameManager.QuizRounds = new List<QuizRound>();
            // The same template instance is added each time, so a change to it shows in every
            // round. A count of zero or less leaves the list empty.
            for (int j = 0; j < NumberRounds; j++)
            {
                QuizGameManager.QuizRounds.Add(PlayerChosenRoundType);
            }
        }
    }
}
