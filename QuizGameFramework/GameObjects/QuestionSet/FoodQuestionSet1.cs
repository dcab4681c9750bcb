/*
 * Fills QuestionsStore with a fixed set of food questions. One topic list is built, and
 * true/false, picture, animation, multiple-choice text and A-or-B questions are constructed
 * against it. The whole list is then appended to the store in one call. Building each
 * QuestionAnswer resolves its text through AnswersStore, so an answer repeated across questions,
 * such as the fruit names in the picture and animation questions, ends up as one shared Answer
 * object keyed by its upper-case text. Until this runs, GetQuestion has nothing from this set to
 * pick.
 */
using System.Collections.Generic;

using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameObjects.TextQuestion;
using QuizGameFramework.GameObjects.TrueFalseTextQuestion;
using QuizGameFramework.GameObjects.PictureQuestions;
using QuizGameFramework.GameObjects.AnimationQuestions;
using QuizGameFramework.GameObjects.ABTextQuestion;

namespace QuizGameFramework.GameObjects.QuestionSet
{
    //  Edit these lists to reflect your question set
    public static class FoodQuestionSet1
    {
        //Add questions to the store call this method first!!!  //Alter these to display your questions
        public static void AddQuestionsToStore()
        {
            // One list instance is passed to every question below, and each tags its question with
            // all three topics, so filtering by any one of them finds the whole set; the picture
            // question also registers its three answers with RandomWords once per topic.
            List<QuestionTopic> QTopics = new List<QuestionTopic>()
            {
                QuestionTopic.FOOD,
                QuestionTopic.FISH_AND_CHIPS,
                QuestionTopic.ALL
            };

            // Typed as the shared base Question so every format fits in one list; the A-or-B entry
            // is built from one correct and one wrong string, and the animation entry uses frames
            // 0, 1 and 2 of an atlas given as 1 row by 3 columns.
            List<Question> customQuestions = new List<Question>()
            {
                new TrueFalseTextQuestion.Question("For chips prepared in the home, nearly 60% are oven baked.",true,QTopics),

                #region Picture Question
                new PictureQuestions.Question("What is this?","bananas",
                    new List<QuestionAnswer>()
                    {
                        new QuestionAnswer("Bananas",true),
                        new QuestionAnswer("Oranges",false),
                        new QuestionAnswer("Grapes",false)
                    }
                ,QTopics),
                #endregion

                #region Animation Question
                new AnimationQuestions.Question("What is this?","bananasAnimation",1,3,0,2,
                    new List<QuizGameFramework.GameObjects.Questions.QuestionAnswer>()
                    {
                        new QuestionAnswer("Bananas",true),
                        new QuestionAnswer("Oranges",false),
                        new QuestionAnswer("Grapes",false)
                    }
                ,QTopics),
                #endregion

                new TextQuestion.Question("What condiment are fans of wedges most likely to dip them in?",
                    new List<QuestionAnswer> ()
                    {
                        new QuestionAnswer ("Barbecue sauce",true),
                        new QuestionAnswer ("Ketchup",false),
                        new QuestionAnswer("Mayonnaise",false)
                    },QTopics),

                new TextQuestion.Question("The record number of chip portions sold in a fish and chip shop in one day was what?",
                    new List<QuestionAnswer> ()
                    {
                        new QuestionAnswer ("4,000",true),
                        new QuestionAnswer ("3,500",false),
                        new QuestionAnswer("7,100",false)
                    },QTopics),

                new TextQuestion.Question("The world's largest fish and chip portion was made in July 2011 in a pub in Wensleydale. What country held the previous record?",
                    new List<QuestionAnswer> ()
                    {
                        new QuestionAnswer ("America",true)
                    },QTopics),

                new TextQuestion.Question("Who invented the 'ultimate chip recipe' - the triple-cooked chip?",
                    new List<QuestionAnswer> ()
                    {
                        new QuestionAnswer ("Heston Blumenthal",true)
                    },QTopics),

                new TrueFalseTextQuestion.Question(" We eat 30 million portions of fish and chips in Britain each year.",false,QTopics),

                new TextQuestion.Question("How many fish and chip shops are there in the UK?",
                    new List<QuestionAnswer> ()
                    {
                        new QuestionAnswer ("more than 10,000",true),
                        new QuestionAnswer ("more than 5,000",false),
                        new QuestionAnswer("more than 15,000",false)
                    },QTopics),

                new ABTextQuestion.Question("Which is the more popular take-away?","Fish and Chips","Indian take-away",QTopics),

                new TrueFalseTextQuestion.Question("An average portion of chip shop chips contains 300 fewer calories than a doner kebab.",false,QTopics),

                new TextQuestion.Question("What percentage of the population love chips?",
                    new List<QuestionAnswer> ()
                    {
                        new QuestionAnswer ("87%",true),
                        new QuestionAnswer ("45%",false),
                        new QuestionAnswer("75%",false)
                    },QTopics),
            };

            // AddQuestions appends without checking for repeats, so calling this method twice puts
            // two instances of every question in the store, while their answers still share Answer
            // objects.
            QuestionsStore.AddQuestions(customQuestions);
        }
    }
}
