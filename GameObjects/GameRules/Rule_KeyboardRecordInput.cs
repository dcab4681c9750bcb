/*
 * Builds a line of typed text from the first player's input and shows it in a GameText. Check
 * gathers this pass's input as strings from mapped gamepad buttons, pressed ids and touch ids, and
 * matches at most once per 150 ms. Action then takes the first gathered string and, if it is a
 * known letter or number, deletes the last character, adds a single space, or appends the string.
 * The display is either a new red GameText, one passed in, or the one from KeyboardOutputText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;

using GameObjects.GamePlayers.Keyboard;

namespace GameObjects.GameRules
{
    public class Rule_KeyboardRecordInput : GameRule
    {
        /// <summary>
        /// Plain string copy of the typed text, kept next to the display. The GameText and
        /// parameterless constructors leave it null, and in that case only the display is edited.
        /// </summary>
        string recordedInputString;
        GameText recordedText;
        List<string> playerInput = new List<string>();
        /// <summary>
        /// When false, gamepad buttons are not translated through
        /// GameKeyboardKeys.GamePadButtonInputLetter; pressed ids and touch ids are still
        /// collected.
        /// </summary>
        public bool UseKeyboardKeys = true;

        /// <summary>
        /// Minimum gap between accepted inputs, so a held key is taken about six times a second
        /// instead of on every pass.
        /// </summary>
        TimeSpan sleepTime = new TimeSpan(0, 0, 0, 0, 150);
        DateTime nextCheck = DateTime.Now;

        public Rule_KeyboardRecordInput(ref string s)
            : base("Rule_KeyboardRecordInput - ", "Recording keyboard input from player")
        {
            recordedInputString = s;
            // Starts the display with the passed string at position 0,0 in red, using the shared
            // font.
            recordedText = new GameText(s, 0,0,SharedValues.Font, Microsoft.Xna.Framework.Color.Red, true);

        }
        public Rule_KeyboardRecordInput(ref GameText gt)
            : base("Rule_KeyboardRecordInput - ", "Recording keyboard input from player")
        {
            recordedText = gt;
        }

        public Rule_KeyboardRecordInput()
            : base("Rule_KeyboardRecordInput - ", "Recording keyboard input from player")
        {
            // SetUp runs before Text is read, so the stored GameText is the one KeyboardOutputText
            // has prepared.
            KeyboardOutputText.SetUp();
            recordedText = KeyboardOutputText.Text;

        }

        public override void Check()
        {
            CriteriaMatched = false;
            playerInput = new List<string>();
            if (UseKeyboardKeys)
            {
                foreach (var item in SharedValues.Players[0].GamePad.GetPressed())
                {
                    if (GameKeyboardKeys.GamePadButtonInputLetter.ContainsKey(item))
                    {
                        playerInput.Add(GameKeyboardKeys.GamePadButtonInputLetter[item].ToString());
                    }
                }
            }
            playerInput.AddRange(SharedValues.Players[0].GamePad.GetPressedIds());
            playerInput.AddRange(SharedValues.Players[0].GamePad.CheckTouchStateIds());
            if (playerInput != null)
            {

                if (playerInput.Count > 0)
                {
                    // Input that arrives inside the gap is dropped, not queued; nextCheck moves
                    // only when a match is made.
                    if (nextCheck < DateTime.Now)
                    {
                        CriteriaMatched = true;
                        nextCheck = DateTime.Now.Add(sleepTime);
                    }
                }
            }
        }
        public override void Action()
        {
            // Only the first string counts. Mapped gamepad letters come before pressed ids and
            // touch ids, so one input is recorded per accepted check.
            string playerInputString = playerInput.ElementAt(0).ToString();
            //scan keys
            if (GameKeyboard.InputLetters.Contains(playerInputString) || GameKeyboard.InputNumbers.Contains(playerInputString))
            {
                if (playerInputString.CompareTo("DELETE") == 0)
                {
                    // delete from recorded input string at end of string
                    if (recordedInputString != null)
                    {
                        if (recordedInputString.Length > 0)
                        {
                            recordedInputString = recordedInputString.Remove(recordedInputString.Length - 1);

                        }
                    }
                    int removeLength = 1;
                    // If the display ends with its line break, that break and the character before
                    // it are removed together. For example, with a one-character LineBreakChar,
                    // "AB" followed by the break (length 3) loses 2 characters and becomes "A".
                    if (recordedText.Value.EndsWith(recordedText.LineBreakChar, StringComparison.Ordinal))
                    {
                        removeLength += recordedText.LineBreakChar.Length;
                    }

                    if (recordedText.Value.Length>0)
                    {
                        // Math.Max keeps the start index at zero or above when the text is shorter
                        // than removeLength.
                        recordedText.Value = recordedText.Value.Remove(Math.Max(0, recordedText.Value.Length - removeLength));
                    }
                }
                else if (playerInputString.CompareTo("SPACE") == 0)
                {
                    //if last was not a space, add space character
                    if (recordedInputString != null)
                    {
                        // An empty string never gets a space, so the text cannot begin with one,
                        // and repeated SPACE inputs leave only a single space.
                        if (recordedInputString.Length > 0)
                        {
                            if (recordedInputString[recordedInputString.Length - 1].CompareTo(' ') != 0)
                            {
                                recordedInputString += " ";
                            }
                        }
                    }
                    if (recordedText.Value.Length > 0)
                    {
                        if (recordedText.Value[recordedText.Value.Length - 1].CompareTo(' ') != 0)
                        {
                            recordedText.Value += " ";
                        }
                    }

                }
                else
                {
                    //add pressed character to recorded string at end of string
                    recordedInputString += playerInputString;
                    // Any other accepted string is appended unchanged to both the copy and the
                    // display.
                    recordedText.Value += playerInputString;
                }

            }
            CriteriaMatched = false;
        }

    }
}
