/*
 * Builds ten riddle questions and registers them with the shared question store in a single call.
 * Every question gets the same topic list, which tags it both as a riddle and as part of the
 * all-topics pool. Nine questions carry exactly one answer, marked correct, and one offers five
 * answers with only the first marked correct. The questions are gathered in a local list and
 * handed to QuestionsStore.AddQuestions only at the end, so each call of AddQuestionsToStore
 * creates new Question objects and passes them all again.
 */
using System.Collections.Generic;

using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameObjects.TextQuestion;

using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GameRules;


namespace QuizGameFramework.GameObjects.QuestionSet
{
    public static class RiddlesQuestionSet1
    {
        public static void AddQuestionsToStore()
        {
            // One list instance is passed to all ten questions; QuestionTopic.ALL is included
            // alongside RIDDLES.
            List<QuestionTopic> Riddles_Topic = new List<QuestionTopic>() { QuestionTopic.RIDDLES, QuestionTopic.ALL };

            // Collects the questions locally so the store is called once with the whole batch.
            List<Question> rQuestions = new List<Question>();

            // A one-element answer list whose single entry is flagged true, marking it as the
            // accepted answer.
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("What tastes better than it smells?",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("tongue", true) },
                                                                         Riddles_Topic));
            
            // This is the only multiple-answer question: it has five choices, with the first
            // flagged true and the other four false, so here the correct one is listed first.
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("What two things can you never eat for breakfast?",
                                                                        new List<QuestionAnswer>() { new QuestionAnswer("Lunch and dinner", true),
                                                                                                        new QuestionAnswer("Bread and Milk", false),
                                                                                                        new QuestionAnswer("Roast and Coffee", false),
                                                                                                        new QuestionAnswer("Cereal and Milk", false),
                                                                                                        new QuestionAnswer("Chocloate and Milkshake", false)},
                                                                                                        Riddles_Topic));
            
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("What gets wetter and wetter the more it dries?",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("towel", true) },
                                                                         Riddles_Topic));
            
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("What kind of room has no doors or windows?",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("mushroom", true) },
                                                                         Riddles_Topic));
            
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("What kind of tree can you carry in your hand?",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("Palm", true) },
                                                                         Riddles_Topic));

            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("Which word in the dictionary is spelled incorrectly?",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("incorrectly", true) },
                                                                         Riddles_Topic));
            
            // The question text is joined from three literals, and the last one ends with two
            // spaces, which stay part of the stored text.
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("If you have me, you want to share me. "
                                                                    + "If you share me, you haven't got me. "
                                                                    + "What am I?  ",
                                                            new List<QuestionAnswer>() { new QuestionAnswer("Secret", true) },
                                                            Riddles_Topic));

            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("What gets broken without being held?",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("Promise", true) },
                                                                         Riddles_Topic));

            // Unlike most entries, this text has no question mark; it is stored exactly as
            // written.
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("Feed me and I live, yet give me a drink and I die.",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("Fire", true) },
                                                                         Riddles_Topic));


            // The last of the ten questions added to rQuestions before the batch goes to the
            // store.
            rQuestions.Add(new QuizGameFramework.GameObjects.TextQuestion.Question("Take off my skin - I won't cry, but you will! What am I?",
                                                                         new List<QuestionAnswer>() { new QuestionAnswer("Onion", true) },
                                                                         Riddles_Topic));
            


            // Hands the whole batch to the store in one call; nothing is registered before this
            // line runs, so an exception in any constructor above leaves the store unchanged by
            // this method.
            QuestionsStore.AddQuestions(rQuestions);

        }





    }
}
