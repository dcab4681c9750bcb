/*
 * Describes a question shown as text over an animation taken from a sprite atlas. The constructors
 * store the text, the atlas name and its row and column counts. They turn a start and end frame
 * number into a list of frame ids, and fill the answers either from ready QuestionAnswer objects
 * or from separate wrong and correct string lists. DisplayQuestion hands all of this, with
 * animSpeed, to QuestionAnimation.Display. The six constructors differ only in how answers arrive
 * and whether one topic, a topic list or no topic goes to the base.
 */
using System.Collections.Generic;
using Android.Util;

using Microsoft.Xna.Framework;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameGraphics;

namespace QuizGameFramework.GameObjects.AnimationQuestions
{
    public class Question: QuizGameFramework.GameObjects.Question
    {
        public string TextQuestion="";

        /// <summary>
        /// Frame ids in play order; every constructor appends startSpriteNum through endSpriteNum
        /// inclusive, so 0 and 2 give [0, 1, 2], and a start above the end leaves it empty.
        /// </summary>
        public List<int> spriteIdList = new List<int>();
        public string spriteAtlasName;
        public int atlasRows;
        public int atlasCols;

        /// <summary>
        /// Passed unchanged to QuestionAnimation.Display; no constructor sets it, so it stays 250
        /// unless assigned from outside.
        /// </summary>
        public int animSpeed =250;


        /// <summary>
        /// Takes answers as ready QuestionAnswer objects, whose Answer was already resolved through
        /// AnswersStore when each was built, so each correct flag travels with its answer.
        /// </summary>
        public Question(string question,
                    string questionSpriteAtlas,
                    int rows,
                    int columns,
                    int startSpriteNum,
                    int endSpriteNum,
                    List<QuestionAnswer> answers)
            : base(QuestionFormat.ANIMATION_QUESTION)
        {
            TextQuestion = question;
            spriteAtlasName = questionSpriteAtlas;
            atlasRows = rows;
            atlasCols = columns;
            // Copies the caller's answers into a new list, so later changes to the caller's list
            // don't reach this question.
            this.PossibleAnswers = new List<QuizGameFramework.GameObjects.Questions.QuestionAnswer>();
            this.PossibleAnswers.AddRange(answers);

            spriteIdList = new List<int>();
            for (int i = startSpriteNum; i<=endSpriteNum; i++)
            {
                spriteIdList.Add(i);
            }
        }

        public Question(string question,
                    string questionSpriteAtlas,
                    int rows,
                    int columns,
                    int startSpriteNum,
                    int endSpriteNum,
                    List<string> wrongAnswers,
                    List<string> correctAnswers)//2 lists of answers required (in case we need a set amount of each)
            : base(QuestionFormat.ANIMATION_QUESTION)
        {
            TextQuestion = question;
            spriteAtlasName = questionSpriteAtlas;
            atlasRows = rows;
            atlasCols = columns;

            for (int i = startSpriteNum; i <= endSpriteNum; i++)
            {
                spriteIdList.Add(i);
            }

            // Wrong answers are generated before correct ones; two lists let a caller choose
            // exactly how many of each the question carries, for example two wrong and one
            // correct.
            foreach (string WAnswer in wrongAnswers)
            {
                this.GenerateWrongAnswer(WAnswer);
            }

            foreach (string CAnswer in correctAnswers)
            {
                this.GenerateCorrectAnswer(CAnswer);
            }
        }

        /// <summary>
        /// Same as the two-list constructor above but tags the question with every topic in topics.
        /// </summary>
        public Question(string question,
                    string questionSpriteAtlas,
                    int rows,
                    int columns,
                    int startSpriteNum,
                    int endSpriteNum,
                    List<string> wrongAnswers,
                    List<string> correctAnswers,
            List<QuestionTopic> topics)//2 lists of answers required (in case we need a set amount of each)
            : base(QuestionFormat.ANIMATION_QUESTION,topics)
        {
            TextQuestion = question;
            spriteAtlasName = questionSpriteAtlas;
            atlasRows = rows;
            atlasCols = columns;

            for (int i = startSpriteNum; i <= endSpriteNum; i++)
            {
                spriteIdList.Add(i);
            }

            foreach (string WAnswer in wrongAnswers)
            {
                this.GenerateWrongAnswer(WAnswer);
            }

            foreach (string CAnswer in correctAnswers)
            {
                this.GenerateCorrectAnswer(CAnswer);
            }
        }

        /// <summary>
        /// Same as the two-list constructor but with a single topic.
        /// </summary>
        public Question(string question,
                    string questionSpriteAtlas,
                    int rows,
                    int columns,
                    int startSpriteNum,
                    int endSpriteNum,
                    List<string> wrongAnswers,
                    List<string> correctAnswers, QuestionTopic topic)//2 lists of answers required (in case we need a set amount of each)
            : base(QuestionFormat.ANIMATION_QUESTION, topic)
        {
            TextQuestion = question;
            spriteAtlasName = questionSpriteAtlas;
            atlasRows = rows;
            atlasCols = columns;

            for (int i = startSpriteNum; i <= endSpriteNum; i++)
            {
                spriteIdList.Add(i);
            }

            foreach (string WAnswer in wrongAnswers)
            {
                this.GenerateWrongAnswer(WAnswer);
            }

            foreach (string CAnswer in correctAnswers)
            {
                this.GenerateCorrectAnswer(CAnswer);
            }
        }

        /// <summary>
        /// Same as the first constructor, with a topic list; answers are again copied into a fresh
        /// list.
        /// </summary>
        public Question(string question,
                     string questionSpriteAtlas,
                     int rows,
                     int columns,
                     int startSpriteNum,
                     int endSpriteNum,
                     List<QuestionAnswer> answers,
             List<QuestionTopic> topics)
            : base(QuestionFormat.ANIMATION_QUESTION,topics)
        {
            TextQuestion = question;
            spriteAtlasName = questionSpriteAtlas;
            atlasRows = rows;
            atlasCols = columns;

            for (int i = startSpriteNum; i <= endSpriteNum; i++)
            {
                spriteIdList.Add(i);
            }

            this.PossibleAnswers = new List<QuizGameFramework.GameObjects.Questions.QuestionAnswer>();
            this.PossibleAnswers.AddRange(answers);
        }

        /// <summary>
        /// Same as the first constructor, with one topic.
        /// </summary>
        public Question(string question,
                    string questionSpriteAtlas,
                    int rows,
                    int columns,
                    int startSpriteNum,
                    int endSpriteNum,
                    List<QuestionAnswer> answers,
            QuestionTopic topic)
            : base(QuestionFormat.ANIMATION_QUESTION,topic)
        {
            TextQuestion = question;
            spriteAtlasName = questionSpriteAtlas;
            atlasRows = rows;
            atlasCols = columns;

            for (int i = startSpriteNum; i <= endSpriteNum; i++)
            {
                spriteIdList.Add(i);
            }

            this.PossibleAnswers = new List<QuizGameFramework.GameObjects.Questions.QuestionAnswer>();
            this.PossibleAnswers.AddRange(answers);
        }

        /// <summary>
        /// Hands every stored field to QuestionAnimation.Display in one call; changing spriteIdList
        /// or animSpeed after construction changes what the next display uses.
        /// </summary>
        public override void DisplayQuestion()
        {
            QuestionAnimation.Display(TextQuestion,spriteAtlasName,atlasRows,atlasCols,animSpeed, spriteIdList);
        }
    }
}
