/*
 * Builds the colour quiz questions from the shared colour table. Each colour name gives one
 * question that shows that colour and holds a single correct answer, whose text is the name split
 * into words. GetAllColours reads the same table but skips any colour that fails to resolve.
 */
using System;

using GameObjects.GameGraphics;

using QuizGameFramework.GameObjects.Questions;
using System.Collections.Generic;
using System.Linq;

namespace QuizGameFramework.GameObjects.QuestionSet
{
    public static class ColorsQuestionsSet1
    {
        public static void AddQuestionsToStore()
        {
            // Random words are registered before the questions are built and stored.
            TheColourQuiz.GameObjects.QuestionAnswers.RandomWords_COLOURS.AddRandomWords();

            // This one list instance is shared by every question built below.
            List<QuestionTopic> questionTopics = new List<QuestionTopic>() { QuestionTopic.COLOURS };
            
            List<String> allColours = GameColors.GameColorList.Keys.ToList();
            List<Question> questions = new List<Question>();
            foreach (String colorName in allColours)
            {
                questions.Add(new ColourBoxQuestions.Question(
                   "What Colour is this?",
                   GameColors.GetColor(colorName),
                   new List<QuestionAnswer>{new QuestionAnswer(StringSplitter(colorName), true)},
                   questionTopics
               ));
            }
            QuestionsStore.AddQuestions(questions);
        }

        public static List<Microsoft.Xna.Framework.Color> GetAllColours()
        {
            List<Microsoft.Xna.Framework.Color> returnList = new List<Microsoft.Xna.Framework.Color>();

            List<String> allColours = GameColors.GameColorList.Keys.ToList();
            foreach (String colorName in allColours)
            {
                // A colour whose lookup throws is dropped, so the result can be shorter than the
                // table.
                try
                {
                    returnList.Add(GameColors.GetColor(colorName));
                }
                catch
                { 
                    //ignore
                }
            }
            return returnList;
        }

        public static string StringSplitter(string inputString)
        {
            List<String> wordList = new List<string>()
            {
                "Purple",
                "Brown",
                "Violet",
                "Rose",
                "Cyan",
                "Red",
                "Blue",
                "Green",
                "Pink",
                "Yellow",
                "Orange",
                "White",
                "Black",
                "Gray"
            };

            // Example: "MediumVioletRed" becomes "Medium VioletRed" after "Violet", then "Medium
            // Violet Red" after "Red". "Red" alone becomes " Red", and the leading space is
            // trimmed below.
            string outputString = inputString;
            foreach (String word in wordList)
            {
                // The test is case-sensitive and reads the unmodified input, while Replace changes
                // every occurrence in the growing output.
                if (inputString.Contains(word))
                    outputString = outputString.Replace(word, " " + word);
            }

            if (!String.IsNullOrEmpty(outputString))
            {
                if (outputString[0] == ' ')
                    outputString = outputString.Remove(0, 1);

                return outputString;
            }

            // Reached only when the input is empty.
            return inputString;
        }
    }
}
