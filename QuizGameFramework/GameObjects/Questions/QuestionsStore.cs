/*
 * Holds the pool of questions not yet asked and hands them out at random. Question sets add to the
 * private list, and GetQuestion filters it by optional format and topic, picks one match at random
 * and removes it, so a question leaves the pool as soon as it is handed out. CurrentQuestion keeps
 * the question in play and fetches a fresh one lazily. The counting methods report what remains
 * rather than what was added.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using Android.Util;

using Microsoft.Xna.Framework;


namespace QuizGameFramework.GameObjects.Questions
{
    
    //Store of all of the game's questions
    public static class QuestionsStore
    {
        /// <summary>
        /// Only stored here and set through SetNumberOfDisplayedAnswers; nothing in this class
        /// reads it.
        /// </summary>
        public static int numberOfAnswers = 3;    //To dynamically change the game difficulty
      
        private static List<Question> QuestionList = new List<Question>();

        private static Question currentQuestion = null;

        /// <summary>
        /// Reading this while it is null draws and removes an unfiltered question; if the pool is
        /// empty it stays null and the next read tries again. Assigning null makes the next read
        /// move on to a new question.
        /// </summary>
        public static Question CurrentQuestion
        {
            get
            {
                if (currentQuestion == null)
                {
                    currentQuestion = GetQuestion();
                }

                return currentQuestion;
            }

            set { currentQuestion = value; }

        }

        //Get the next question form the question list
        public static Question GetQuestion()
        {
            return GetQuestion(null, null);
        }

        public static Question GetQuestion(QuestionFormat qFormat)
        {
            return GetQuestion(qFormat, null);
        }

        public static Question GetQuestion(QuestionTopic qTopic)
        {
            return GetQuestion(null, qTopic);
        }

        /// <summary>
        /// A null format or topic means no filter on that field, and the one-argument overloads
        /// pass null for the other; returns null when nothing matches.
        /// </summary>
        public static Question GetQuestion(QuestionFormat? qType, QuestionTopic? qTopic)
        {
            // Seeded from the current second plus millisecond, so seeds range from 0 to 1058.
            Random number = new Random(DateTime.Now.Second + DateTime.Now.Millisecond);
            List<Question> allPossibleQuestions = new List<Question>();

            //Return a random question with the correct format from the list (if none is left then return nothing i.e null)
            for (int i = 0; i < QuestionList.Count; i++)
            {

                Question testQuestion = QuestionList[i];

                if ((qType == null) || (((QuestionFormat)qType)==testQuestion.QuestionFormat))
                {
                    if ((qTopic == null) || (testQuestion.QuestionTopics.Contains(((QuestionTopic)qTopic))))
                    {
                        allPossibleQuestions.Add(testQuestion);
                    }
                }
            }

            if (allPossibleQuestions.Count > 0)
            {
                // Next's upper bound is exclusive, so with three matches the index is 0, 1 or 2.
                Question nextQuestion = allPossibleQuestions[number.Next(0, allPossibleQuestions.Count)];
                // Removal here is what keeps a question from being drawn twice.
                QuestionList.Remove(nextQuestion);
                return nextQuestion;
            }
                
            return null;
        }

        public static int GetNumberOfQuestions()
        {
            return QuestionList.Count;
        }

        public static int GetNumberOfQuestions(QuestionTopic topic)
        {
            int numQuestionsFromTopic = 0;

            foreach (Question question in QuestionList)
            {
                if (question.QuestionTopics.Contains(topic))
                    numQuestionsFromTopic++;
            }

            return numQuestionsFromTopic;
        }

        public static int GetNumberOfQuestions(QuestionFormat format)
        {
            int numQuestionsOfFormat = 0;

            foreach (Question question in QuestionList)
            {
                if (question.QuestionFormat == format)
                    numQuestionsOfFormat++;
            }

            return numQuestionsOfFormat;
        }
        
        /// <summary>
        /// A null topic or format counts every question on that side, so passing both null gives
        /// the same count as GetNumberOfQuestions().
        /// </summary>
        public static int GetNumberOfQuestions(QuestionTopic? topic, QuestionFormat? format)
        {
            int numQuestionsOfFormat = 0;

            foreach (Question question in QuestionList)
            {
                if ((topic == null) || (question.QuestionTopics.Contains((QuestionTopic)topic)))
                {
                    if ((format == null) || (question.QuestionFormat == (QuestionFormat)format))
                    {
                        numQuestionsOfFormat++;
                    }
                }
            }

            return numQuestionsOfFormat;
        }

        //Set the number of possible answers the user can select
        public static void SetNumberOfDisplayedAnswers(int numAnswers)
        {
            numberOfAnswers = numAnswers;
        }

        //Shuffle the order of the list of questions
        public static void RandomQuestionListOrder()
        {
            Random number = new Random(DateTime.Now.Second + DateTime.Now.Millisecond);

            //Randomize the order of the questions
            for (int i = 0; i < (QuestionList.Count * 3); i++)
            {
                // Runs Count × 3 single moves, each taking one question out and reinserting it at
                // a random index; newPos is below the old Count, which is still a valid insert
                // index once the list is one shorter, and an empty list skips the loop.
                int originalPos = number.Next(0, QuestionList.Count);
                int newPos = number.Next(0, QuestionList.Count);

                Question tempQ = QuestionList[originalPos];
                QuestionList.Remove(tempQ);
                QuestionList.Insert(newPos, tempQ);
            }
        }

        public static void AddQuestions(List<Question> questions)
        {
            QuestionList.AddRange(questions);
        }

        public static void AddQuestion(Question question)
        {
            QuestionList.Add(question);
        }
    }
}
