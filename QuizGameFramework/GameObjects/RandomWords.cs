/*
 * Supplies filler words, mainly for wrong answers. It keeps a general pool seeded with four
 * entries and a per-topic pool keyed by QuestionTopic, both static and shared by all callers. The
 * Add methods fill the pools; the AddRandomWords variants skip duplicates and also copy topic
 * words into the general pool. Lookups try the topic pool and fall back to general sources, with
 * GetRandomWord preferring the keys of AnswersStore.AnswersList whenever it has any. Every pick
 * uses SharedValues.RandomNumber(0, count) as the index.
 */
using QuizGameFramework.GameObjects.Questions;
using System; 
using System.Collections.Generic; 
using System.Linq; 

namespace QuizGameFramework.GameObjects
{
    public static class RandomWords
    {
        private static List<string> randomWords = new List<string> { "aaa", "bbb", "ccc", "ddd" };
        private static Dictionary<QuestionTopic, List<string>> randomWordsByTopic = new Dictionary<QuestionTopic,List<string>>();

        /// <summary>
        /// Appends without a duplicate check, unlike AddRandomWords.
        /// </summary>
        public static void AddRandomWord(string word)
        {
            if (randomWords == null)
            {
                randomWords = new List<string>();
            }
            randomWords.Add(word);
        }

        /// <summary>
        /// Creates the dictionary and the topic's list on demand, so the first word for a new topic
        /// needs no setup.
        /// </summary>
        public static void AddRandomWord(QuestionTopic topic, string word)
        {
            if (randomWordsByTopic == null)
            {
                randomWordsByTopic = new Dictionary<QuestionTopic,List<string>>();
            }
            if (!randomWordsByTopic.ContainsKey(topic))
            {
                randomWordsByTopic.Add(topic, new List<string>());
            }
            if(randomWordsByTopic[topic] == null)
            {
                randomWordsByTopic[topic] = new List<string>();
            }
            randomWordsByTopic[topic].Add(word);
        }

        /// <summary>
        /// The indexer assignment both adds a missing topic and replaces a null list; words are
        /// appended without de-duplication.
        /// </summary>
        public static void AddRandomWord(QuestionTopic topic, List<string> words)
        {
            if (randomWordsByTopic == null)
            {
                randomWordsByTopic = new Dictionary<QuestionTopic, List<string>>();
            }
            if (!randomWordsByTopic.ContainsKey(topic) || randomWordsByTopic[topic] == null)
            {
                randomWordsByTopic[topic] = new List<string>();
            }
            randomWordsByTopic[topic].AddRange(words);
        }

        /// <summary>
        /// Draws from the AnswersStore.AnswersList keys when that store is non-empty; here the
        /// general pool is used only when the store is empty.
        /// </summary>
        public static string GetRandomWord()
        {
            if (AnswersStore.AnswersList.Count > 0)
            {
                return AnswersStore.AnswersList.Keys.ElementAt(global::GameObjects.GameManager.SharedValues.RandomNumber(0, AnswersStore.AnswersList.Keys.Count));
            }
            else
            {
                return randomWords[global::GameObjects.GameManager.SharedValues.RandomNumber(0, randomWords.Count)];
            }
        }

        /// <summary>
        /// Falls back to GetRandomWord when the topic is unknown or its list is null or empty.
        /// </summary>
        public static string GetRandomWord(QuestionTopic topic)
        {
            if (randomWordsByTopic.ContainsKey(topic))
            {
                if (randomWordsByTopic[topic] != null)
                {
                    if (randomWordsByTopic[topic].Count > 0)
                    {
                        return randomWordsByTopic[topic][global::GameObjects.GameManager.SharedValues.RandomNumber(0, randomWordsByTopic[topic].Count)];
                    }
                }
            }
            
            // otherwise fallback to something random
            return GetRandomWord();
        }

        /// <summary>
        /// Each word is drawn independently, so repeats are possible. With no topic words and
        /// useRandomIfRequired false, the result is shorter than numberOfWords, possibly empty.
        /// </summary>
        public static List<string> GetRandomWords(QuestionTopic topic, int numberOfWords, bool useRandomIfRequired)
        {
            List<string> words = new List<string>();

            for (int word = 0; word < numberOfWords; word++)
            {
                if (randomWordsByTopic.ContainsKey(topic) && randomWordsByTopic[topic] != null && randomWordsByTopic[topic].Count > 0)
                {
                    words.Add(randomWordsByTopic[topic][global::GameObjects.GameManager.SharedValues.RandomNumber(0, randomWordsByTopic[topic].Count)]);
                }
                // otherwise fallback to something random
                else if (useRandomIfRequired)
                {
                    words.Add(GetRandomWord());
                }
            }

            return words;
        }

        /// <summary>
        /// Tries topics in the given order, drawing words that are neither already picked nor in
        /// currentAnswers, and returns as soon as numberOfWords are collected. It then falls back
        /// to the general pool, not AnswersStore, under the same exclusions. It can return fewer
        /// words, even none, when everything is excluded. Example: topic pool [x, y, z],
        /// currentAnswers [y], numberOfWords 1 gives candidates x and z, and one is returned.
        /// </summary>
        public static List<string> GetRandomWordsWithPreference(List<QuestionTopic> topicsOrder, int numberOfWords, bool useRandomIfRequired, List<string> currentAnswers)
        {
            List<string> words = new List<string>();
            List<string> canChooseFromNow = null;

            foreach (QuestionTopic topic in topicsOrder)
            {
                canChooseFromNow = null;
                if (randomWordsByTopic.ContainsKey(topic))
                {
                    // Working on a copy lets picked and excluded words be removed without changing
                    // the stored pool.
                    canChooseFromNow = randomWordsByTopic[topic].ToList(); 
                    while (canChooseFromNow.Count > 0)
                    {
                        // Exclusions are reapplied on each pass because words grows by one per
                        // pass.
                        foreach (string answerTry in words)
                        {
                            canChooseFromNow.Remove(answerTry);
                        }
                        foreach (string currAnswerTry in currentAnswers)
                        {
                            if (canChooseFromNow.Contains(currAnswerTry))
                            {
                                canChooseFromNow.Remove(currAnswerTry);
                            }
                        }
                        // Once nothing remains, this topic is abandoned and the next topic is
                        // tried.
                        if (canChooseFromNow.Count == 0)
                        {
                            break;
                        }
                        words.Add(canChooseFromNow.ElementAt(global::GameObjects.GameManager.SharedValues.RandomNumber(0, canChooseFromNow.Count)));

                        if (words.Count == numberOfWords)
                        {
                            return words;
                        }
                    } 
                }
            }
            // if failed to get enough, do random
            if (useRandomIfRequired)
            {
                canChooseFromNow = randomWords.ToList();
                while (canChooseFromNow.Count > 0)
                {
                    foreach (string answerTry in words)
                    {
                        canChooseFromNow.Remove(answerTry);
                    }
                    foreach (string currAnswerTry in currentAnswers)
                    {
                        if (canChooseFromNow.Contains(currAnswerTry))
                        {
                            canChooseFromNow.Remove(currAnswerTry);
                        }
                    }
                    if (canChooseFromNow.Count == 0)
                    {
                        break;
                    }

                    words.Add(canChooseFromNow[global::GameObjects.GameManager.SharedValues.RandomNumber(0, canChooseFromNow.Count)]);

                    if (words.Count == numberOfWords)
                    {
                        return words;
                    }
                }
            }
            return words;
        }

        public static List<string> GetRandomWords(List<QuestionTopic> topics, int numberOfWords, bool useRandomIfRequired)
        {
            List<string> words = new List<string>();

            return words;
        }

        // should really be private unless for unit testing
        public static void AddRandomWords(string word)
        {
            // Adds the word only when the general pool does not already contain it.
            if (!randomWords.Contains(word))
            {
                randomWords.Add(word);
            }
        }

        /// <summary>
        /// Registers the word under the topic and in the general pool, each without duplicates, so
        /// a topic word can also turn up as general filler.
        /// </summary>
        public static void AddRandomWords(string word, QuestionTopic topic)
        {
            if (!randomWordsByTopic.Keys.Contains(topic))
            {
                randomWordsByTopic.Add(topic, new List<string>());
            }
            if (!randomWordsByTopic[topic].Contains(word))
            {
                randomWordsByTopic[topic].Add(word);
            }
            if (!randomWords.Contains(word))
            {
                randomWords.Add(word);
            }
        }
    }
} 
