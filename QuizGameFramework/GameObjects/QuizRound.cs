/*
 * Holds one round's settings and running tallies: topic and format filters, time limits, score
 * rules and targets, and counts of questions asked and answered. Outside code updates the counters
 * and sets RoundComplete. RoundSuccess then judges the tallies against whichever targets are
 * enabled. A target of -1, the default for the score, correct and wrong targets, switches that
 * check off.
 */
using QuizGameFramework.GameObjects.Questions; 
using System; 

namespace QuizGameFramework.GameObjects 
{ 
    public class QuizRound 
    { 
        /// <summary>
        /// A null topic or format is passed straight to QuestionsStore by
        /// NumberOfPossibleQuestions.
        /// </summary>
        public QuestionTopic? QuestionTopic;
        public QuestionFormat? QuestionFormat;
        private int roundScoreTarget = -1;
        public AnswerFormat AnswerFormat = AnswerFormat.MULTPLE_CHOICE_ANSWERS;

        public DateTime? RoundStartTime;
        public TimeSpan? RoundTimeLimit { get; set; }
        public TimeSpan? QuestionsTimeLimit { get; set; }

        public int AnswersCorrect;
        public int AnswersCorrectTarget = -1;

        public int AnswersWrong;
        public int AnswersWrongTarget = -1;

        private bool roundComplete;
        private bool roundCompleteAndProceed;

        public bool RoundComplete
        {
            get
            {
                return roundComplete;
            }
            set
            {
               roundComplete = value; 
            }
        }

        public int StartingRoundScore { get; set; }
        public int QuestionWrongScoreReduction { get; set; }
        public int QuestionCorrectScoreAddition { get; set; }

        public int RoundScoreTarget { get { return roundScoreTarget; } set { roundScoreTarget = value; } }
        public int RoundNumber { get; set; }

        public int RoundScore { get; set; }


        public DateTime QuestionStartTime { get; set; }

        public int NumberOfPossibleQuestions()
        {
            return QuestionsStore.GetNumberOfQuestions(QuestionTopic, QuestionFormat);
        }

        public bool RoundCompleteAndProceed
        {
            get
            {
                return roundCompleteAndProceed;
            }
            set
            {
                roundCompleteAndProceed = value;
            }
        }

        public int NumberOfQuestionsAsked { get; set; }

        public int NumberOfQuestionsToAsk { get; set; }


        /// <summary>
        /// False until RoundComplete is set. After that, each enabled target must hold. For
        /// example, AnswersCorrectTarget 5 with 4 correct fails. AnswersWrongTarget 3 fails once 3
        /// answers are wrong, so it acts as a limit the player must stay below. RoundScore must
        /// reach RoundScoreTarget.
        /// </summary>
        public bool RoundSuccess
        {
            get
            {
                if (RoundComplete)
                {
                    if (AnswersCorrectTarget > -1)
                    {
                        if (AnswersCorrect < AnswersCorrectTarget)
                        {
                            return false;
                        }
                    }
                    if (AnswersWrongTarget > -1)
                    {
                        if (AnswersWrongTarget <= AnswersWrong)
                        {
                            return false;
                        }
                    }
                    if (RoundScoreTarget > -1)
                    {
                        if (RoundScore < RoundScoreTarget)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
        }
    } 
} 
