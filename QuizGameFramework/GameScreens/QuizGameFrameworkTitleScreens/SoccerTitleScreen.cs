/*
 * Title screen that sets up a single football-players quiz round when it is constructed, and
 * starts the quiz on a touch anywhere in the window.
 */
using System;
using System.Collections.Generic;

using GameObjects.GameScreens;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameObjects.GameLoaders;
using GameObjects.GameGraphics;
using GameObjects.GameManager;

using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.Questions;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace QuizGameFramework.GameScreens.QuizGameFrameworkTitleScreens
{
    public class SoccerTitleScreen : MenuScreen
    {
        public SoccerTitleScreen(Texture2D texture, GameScreen nextScreen)
        : base(texture, nextScreen)
        {
            // Ten multiple-choice questions, one point for each correct answer, twenty seconds per
            // question and no time limit on the whole round.
            QuizRound round = new QuizRound();

            round.AnswerFormat = AnswerFormat.MULTPLE_CHOICE_ANSWERS;
            round.QuestionTopic = QuestionTopic.FOOTBALL_PLAYERS;
            round.NumberOfQuestionsToAsk = 10;
            round.QuestionCorrectScoreAddition = 1;
            round.QuestionFormat = null;
            round.QuestionsTimeLimit = new TimeSpan(0, 0, 20);
            round.RoundTimeLimit = null;

            // This replaces any rounds the quiz manager already holds, so only this round remains.
            QuizGameManager.QuizRounds = new List<QuizRound>();
            QuizGameManager.QuizRounds.Add(round);
        }

        public override void Initialize()
        {
            base.Initialize();

            //makes the title screen clickable, to start the quizz
            GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.START, new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight));
        }
    }
}
