/*
 * Registers each colour name from GameColorList's keys as a random word under the COLOURS topic,
 * first spacing out compound names. StringSplitter puts a space before every listed colour word it
 * finds and strips the space this leaves at the start.
 */
using static GameObjects.GameGraphics.GameColors;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.Questions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TheColourQuiz.GameObjects.QuestionAnswers
{
    public static class RandomWords_COLOURS
    {

        public static QuestionTopic questionTopic = QuestionTopic.COLOURS;

        public static void AddRandomWords()
        {

            foreach (string word in GetAllColours())
            {
                RandomWords.AddRandomWord(questionTopic, StringSplitter(word));
            }

        }

        public static List<string> GetAllColours()
        {

            return GameColorList.Keys.ToList();

        }

        public static string StringSplitter(string inputString)
        {

            List<string> keyWords = new List<string>();
            keyWords.Add("Purple");
            keyWords.Add("Brown");
            keyWords.Add("Violet");
            keyWords.Add("Rose");
            keyWords.Add("Cyan");
            keyWords.Add("Red");
            keyWords.Add("Blue");
            keyWords.Add("Green");
            keyWords.Add("Pink");
            keyWords.Add("Yellow");
            keyWords.Add("Orange");
            keyWords.Add("White");
            keyWords.Add("Black");
            keyWords.Add("Gray");

            string returnString = inputString;

            foreach (string keyWord in keyWords)
            {

                // Matches are tested on the unchanged input but replaced in the growing result, so
                // "BlueViolet" becomes " Blue Violet" after the Violet and Blue passes.
                if (inputString.Contains(keyWord))
                {
                    returnString = returnString.Replace(keyWord, " " + keyWord);
                }
            }

            if (!string.IsNullOrEmpty(returnString))
            {
                // A leading space appears only when the name begins with a listed word; removing
                // it gives "Blue Violet".
                if(returnString[0] == ' ')
                {
                    returnString = returnString.Remove(0, 1);
                }
                return returnString;
            }

            // Reached only for empty input, which is returned as is.
            return inputString;
        }

    }
}
