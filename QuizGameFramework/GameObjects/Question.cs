/*
 * Models a quiz question. It holds a pool of candidate answers, picks the subset shown to the
 * player, and judges guesses against that pool. Subclasses set the format and fill
 * PossibleAnswers, either through the Generate helpers or through the property setter, which drops
 * entries with identical text. DisplayAnswers calls SetDisplayedAnswers, which shuffles the pool,
 * tops it up with words from RandomWords when it is short, and puts every correct answer in first.
 * For lowest- and highest-value formats, MakeGuess recomputes the correct answer from
 * DisplayedAnswers, so DisplayAnswers must run first. A guess that matches nothing is appended to
 * the pool as a new wrong answer.
 */
using QuizGameFramework.GameObjects.Questions; 
using System; 
using System.Collections.Generic; 
using System.Linq; 

namespace QuizGameFramework.GameObjects 
{ 
    public abstract class Question 
    { 
        /// <summary>
        /// Selects which rule MakeGuess applies and, for two-choice formats, how many answers
        /// DisplayAnswers shows.
        /// </summary>
        public QuestionFormat QuestionFormat;
        public abstract void DisplayQuestion();

        /// <summary>
        /// Kept in order; wrong answers generated during display ask RandomWords for topic words in
        /// this order.
        /// </summary>
        public List<QuestionTopic> QuestionTopics = new List<QuestionTopic>();
        /// <summary>
        /// Replaced on every SetDisplayedAnswers call; the value-format checks in MakeGuess read
        /// only this list.
        /// </summary>
        public List<QuestionAnswer> DisplayedAnswers = new List<QuestionAnswer>();
        /// <summary>
        /// Backing list for PossibleAnswers; CheckAnswerLetterPosition also reads it directly.
        /// </summary>
        private List<QuestionAnswer> possibleAnswers = new List<QuestionAnswer>();
        public int MaximumAnswers = 100;
        /// <summary>
        /// When false, the shown answers are sorted back into PossibleAnswers order after
        /// selection.
        /// </summary>
        public bool RandomAnswerOrder = true;

        public Question (QuestionFormat type)
        {
            this.QuestionFormat = type;
        }

        public Question(QuestionFormat type, QuestionTopic topic)
        {
            QuestionFormat = type;
            AddTopicToQuestion(topic);
        }

        public Question(QuestionFormat type, List<QuestionTopic> topics)
        {
            QuestionFormat = type;
            AddTopicToQuestion(topics);
        }

        public void AddTopicToQuestion(QuestionTopic topic)
        {
            QuestionTopics.Add(topic); 
        }

        public void AddTopicToQuestion(List<QuestionTopic> topics)
        {
            QuestionTopics.AddRange(topics);
        }


        /// <summary>
        /// The setter keeps the list object passed in, so the duplicate removal below also changes
        /// the caller's list, and later adds through the getter land in that same list.
        /// </summary>
        public List<QuestionAnswer> PossibleAnswers
        {
            get
            {
                return possibleAnswers;
            }
            set
            {
                possibleAnswers = value;

                // Remove duplicates
                for (int a = 0; a < possibleAnswers.Count; ++a)
                {
                    // Two entries count as duplicates only when their texts are equal, meaning one
                    // contains the other at the same length. For ["cat","dog","cat"], a=0 meets
                    // b=2, index 2 is removed and the first "cat" is kept.
                    for (int b = 0; b < possibleAnswers.Count; ++b)
                    {
                        if (a != b)
                        {
                            // This version helps where a question line 'some answer text' includes after options like 'some answer text coping' - so won't delete the coping one
                            if (possibleAnswers[a].Answer.Text.Contains(possibleAnswers[b].Answer.Text) && possibleAnswers[a].Answer.Text.Length == possibleAnswers[b].Answer.Text.Length)
                            {
                                possibleAnswers.RemoveAt(b);
                                // Setting b to -1 restarts the inner scan from 0 after the ++,
                                // because RemoveAt shifted every later entry down one place.
                                b = -1;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds DisplayedAnswers in stages. It shuffles the pool into chosenAnswers and seeds the
        /// result with every correct answer. It then grows and de-duplicates chosenAnswers until no
        /// blank or repeated text remains. Finally it takes shuffled entries that are not already
        /// shown until the count reaches numAnswers. Any wrong answers it generates stay in
        /// PossibleAnswers permanently.
        /// </summary>
        public void SetDisplayedAnswers(int numAnswers)
        {
            DisplayedAnswers = new List<QuestionAnswer>();
            bool foundUnique = false;

            Random rnd = new Random();
            // Ordering by a fresh random key per item gives a shuffled copy; PossibleAnswers keeps
            // its own order, which the final sort relies on.
            List<QuestionAnswer> chosenAnswers = PossibleAnswers.OrderBy(item => rnd.Next()).ToList();

            // Must have correct answer included
            foreach (QuestionAnswer answer in chosenAnswers)
            {
                // Correct answers go in first so the fill loop can never crowd them out; if there
                // are more correct answers than numAnswers, the result is longer than numAnswers.
                if (answer.Correct)
                {
                    DisplayedAnswers.Add(answer);
                }
            }

            while (!foundUnique)
            {
                // Ensure there are enough answers
                while (chosenAnswers.Count < numAnswers)
                {
                    // Each pass adds one wrong answer to PossibleAnswers, avoiding texts already
                    // in chosenAnswers, then reshuffles the whole pool, so chosenAnswers grows by
                    // one per pass.
                    GenerateWrongAnswer(QuestionTopics, true, chosenAnswers); 
                    chosenAnswers = PossibleAnswers.OrderBy(item => rnd.Next()).ToList();
                }
                // Assume success; any removal below clears the flag so the outer loop tops up and
                // checks again.
                foundUnique = true;
                // Ensure there are unique answers
                for (int a = 0; a < chosenAnswers.Count; ++a)
                {
                    for (int b = 0; b < chosenAnswers.Count; ++b)
                    {
                        // After a removal both indexes are set to -1. The ++ turns b into 0, but a
                        // stays -1 until the inner loop ends, so this guard skips the rest of that
                        // pass and the outer ++ restarts a at 0. With one entry left, nothing is
                        // compared.
                        if (chosenAnswers.Count > 1 && a != -1) // Careful here, the for loop increments a's value, but when a value is removed, the for loop will skip over part of the new list
                        {
                            if (a != b)
                            { 
                                // Don't allow blank options
                                if (chosenAnswers[a].Answer.Text.Length == 0)
                                {
                                    chosenAnswers.RemoveAt(a);
                                    foundUnique = false;
                                    a = -1;
                                    b = -1;
                                }
                                // Remove any that are duplicates
                                else if (chosenAnswers[a].Answer.Text.ToString().CompareTo(chosenAnswers[b].Answer.Text.ToString()) == 0)
                                {
                                    chosenAnswers.RemoveAt(a);
                                    foundUnique = false;
                                    a = -1;
                                    b = -1;
                                }
                            }
                        }
                    }
                }
            }
            // Return from answers from randomisation
            for (int num = 0; DisplayedAnswers.Count < numAnswers; ++num)
            {
                // Walks chosenAnswers in shuffled order, skipping entries already shown (the
                // correct answers), until numAnswers are shown.
                if (!DisplayedAnswers.Contains(chosenAnswers[num]))
                {
                    DisplayedAnswers.Add(chosenAnswers[num]);
                }
            }
            if (!RandomAnswerOrder)
            {
                // Restores the order in which answers were added to the pool, e.g. TRUE before
                // FALSE for a true/false question.
                DisplayedAnswers = DisplayedAnswers.OrderBy(answer => PossibleAnswers.IndexOf(answer)).ToList();
            }
        }

        // Useful if the correct answer is the value, and all the displayed answers are on the list.
        public QuestionAnswer GetLowestValueAnswer()
        {
            // Linear scan for the smallest AnswerValue: values 5, 2, 9 pick 2, and ties keep the
            // earlier answer. A comparison with a missing value is false under nullable rules, so
            // such an answer never replaces the current pick. An empty DisplayedAnswers gives
            // null.
            QuestionAnswer lowest = null;
            foreach (var ans in DisplayedAnswers)
            {
                if (lowest != null)
                {
                    if (ans != null && ans.AnswerValue < lowest.AnswerValue)
                    {
                        lowest = ans;
                    }
                }
                else
                {
                    lowest = ans;
                }
            }
            
            // Rewrites the Correct flag of every displayed answer so only the chosen one is marked
            // correct. These are the same QuestionAnswer objects that PossibleAnswers holds.
            foreach (var ans in DisplayedAnswers)
            {
                ans.Correct = false;
            }
            if (lowest != null)
            {
                lowest.Correct = true;
            }
            return lowest;
        }

        /// <summary>
        /// Mirror of GetLowestValueAnswer for the largest AnswerValue; once a first pick exists,
        /// answers without a value are skipped, and ties keep the earlier answer.
        /// </summary>
        public QuestionAnswer GetBiggestValueAnswer()
        {
            QuestionAnswer highest = null;
            foreach (var ans in DisplayedAnswers)
            {
                if (highest != null)
                {
                    if (ans.AnswerValue.HasValue && ans.AnswerValue > highest.AnswerValue)
                    {
                        highest = ans;
                    }
                }
                else
                {
                    highest = ans;
                }
            }
            
            foreach (var ans in DisplayedAnswers)
            {
                ans.Correct = false;
            }
            
            if (highest != null)
            {
                highest.Correct = true;
            }
            return highest;
        }

        /// <summary>
        /// Text guesses are matched ignoring case with ordinal rules. Value formats check only the
        /// recomputed lowest or highest displayed answer. Other formats return the Correct flag of
        /// the first pool entry with that text.
        /// </summary>
        public bool MakeGuess(string guess)
        {
            switch (QuestionFormat)
            {
                case QuestionFormat.LOWEST_VALUE:
                case QuestionFormat.PICTURE_ANSWER_LOWEST_VALUE:
                    QuestionAnswer lowest = GetLowestValueAnswer();   // Will always set it as correct
                    if (lowest == null) return false;
                    if (string.Compare(lowest.Answer.Text, guess, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                    break;
                case QuestionFormat.HIGHEST_VALUE:
                case QuestionFormat.PICTURE_ANSWER_HIGHEST_VALUE:
                    QuestionAnswer highest = GetBiggestValueAnswer();  // Will always set it as correct
                    if (highest == null) return false;
                    if (string.Compare(highest.Answer.Text, guess, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                    break;
                default:
                    foreach (QuestionAnswer storedAnswer in PossibleAnswers)
                    {
                        if (string.Compare(storedAnswer.Answer.Text, guess, StringComparison.OrdinalIgnoreCase) == 0)   // Ignore Case
                        {
                            return storedAnswer.Correct; 
                        }
                    }
                    break;
            }
            // An unmatched guess is stored in PossibleAnswers as a new wrong answer and reported
            // as false, so each unknown guess grows the pool.
            return GenerateWrongAnswer(guess).Correct;
        }

        /// <summary>
        /// Matches with the == operator on Answer rather than by text, and ignores the value
        /// formats; an unmatched guess is added by its text as a wrong answer.
        /// </summary>
        public bool MakeGuess(Answer guess)
        {
            foreach (QuestionAnswer storedAnswer in PossibleAnswers)
            {
                if (storedAnswer.Answer == guess)
                {
                    return storedAnswer.Correct; 
                }
            }
            return GenerateWrongAnswer(guess.Text).Correct;
        }

        /// <summary>
        /// Matches with the == operator on QuestionAnswer; an unmatched guess is added by its
        /// answer text as a wrong answer.
        /// </summary>
        public bool MakeGuess(QuestionAnswer guess)
        {
            foreach (QuestionAnswer storedAnswer in PossibleAnswers)
            {
                if (storedAnswer == guess)
                {
                    return storedAnswer.Correct; 
                }
            }
            return GenerateWrongAnswer(guess.Answer.Text).Correct;
        }

        /// <summary>
        /// Passes the texts of the given answers to RandomWords as exclusions so the new wrong
        /// answer differs from them. Taking element [0] depends on at least one word coming back.
        /// </summary>
        protected void GenerateWrongAnswer (List<QuestionAnswer> currentList)
        {
            List<string> newList = new List<string>();
            foreach (QuestionAnswer item in currentList)
            {
                newList.Add(item.Answer.Text);
            }
            GenerateWrongAnswer(newList);
        }
        
        protected void GenerateWrongAnswer (List<string> currentList)
        {
            PossibleAnswers.Add(new QuestionAnswer(RandomWords.GetRandomWordsWithPreference(QuestionTopics, 1, true, currentList)[0], false));
        }

        protected void GenerateWrongAnswer(QuestionTopic topic)
        {
            PossibleAnswers.Add(new QuestionAnswer(RandomWords.GetRandomWords(topic, 1, true)[0], false));
        }

        /// <summary>
        /// Used by SetDisplayedAnswers with withPreference true; the QuestionTopics parameter
        /// shadows the field of the same name.
        /// </summary>
        private void GenerateWrongAnswer (List<QuestionTopic> QuestionTopics, bool withPreference, List<QuestionAnswer> currentAnswers)
        {
            List<string> newList = new List<string>();
            foreach (QuestionAnswer item in currentAnswers)
            {
                newList.Add(item.Answer.Text);
            }
            GenerateWrongAnswer(QuestionTopics, withPreference, newList);
        }

        private void GenerateWrongAnswer(List<QuestionTopic> QuestionTopics, bool withPreference, List<string> currentAnswers)
        {
            if (withPreference)
            {
                PossibleAnswers.Add(new QuestionAnswer(RandomWords.GetRandomWordsWithPreference(QuestionTopics, 1, true, currentAnswers)[0], false));
            }
            else
            {
                PossibleAnswers.Add(new QuestionAnswer(RandomWords.GetRandomWords(QuestionTopics, 1, true)[0], false));
            }
        }

        /// <summary>
        /// Adds the text without the duplicate filter that the PossibleAnswers setter applies, and
        /// returns the new entry so MakeGuess can read its Correct flag.
        /// </summary>
        protected QuestionAnswer GenerateWrongAnswer(string answerText)
        {
            QuestionAnswer ans = new QuestionAnswer(answerText, false);
            PossibleAnswers.Add(ans);
            return ans;
        }

        protected void GenerateCorrectAnswer()
        {
            // The correct text comes from RandomWords.GetRandomWord, which prefers AnswersStore
            // keys when that store has any.
            PossibleAnswers.Add(new QuestionAnswer(RandomWords.GetRandomWord(), true));
        }

        protected void GenerateCorrectAnswer(string answerText)
        {
            PossibleAnswers.Add(new QuestionAnswer(answerText, true));
        }
        public bool TimedOut
        {
            get;
            set;
        }

        // e.g. position 1 letter t, returns true if any correct answer if t at position 1
        protected bool CheckAnswerLetterPosition(int position, string letter)
        {
            // position is a zero-based index into the text, so position 1 is the second character.
            // Only correct answers are checked, the comparison is culture-sensitive via CompareTo,
            // and a correct answer shorter than position+1 throws.
            for (int a = 0; a < PossibleAnswers.Count; ++a)
            {
                if (possibleAnswers[a].Correct)
                {
                    if (PossibleAnswers[a].Answer.Text[position].ToString().CompareTo(letter) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void DisplayAnswers()
        {
            // The count comes from QuestionsStore.numberOfAnswers, except for the two-choice
            // formats, which are forced to 2.
            int numAns = QuestionsStore.numberOfAnswers;
            switch (QuestionFormat)
            {
                case QuestionFormat.TRUE_FALSE:
                case QuestionFormat.A_OR_B:
                    numAns = 2;
                    break;
                default:
                    break;
            }
            SetDisplayedAnswers(numAns);
            // Hands the freshly chosen set to QuizGameManager; MakeGuess for value formats later
            // reads this same DisplayedAnswers.
            QuizGameFramework.GameManagers.QuizGameManager.DisplayAnswers(DisplayedAnswers);
        }
    }
} 
