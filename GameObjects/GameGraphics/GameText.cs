/*
 * Holds text whose Value is trimmed and wrapped by MaxLength, MaxLines and MaxLineLength, with an
 * optional centred origin and a font picked from a list. Assigning Value or any of the three
 * limits runs SetCenterOrigin and then AutoFormat. AutoFormat may assign Value again, and that
 * re-entry repeats the trimming until the text fits. Constructors write textValue directly, so the
 * limits only act once a property is set afterwards. When TextFonts is filled, every TextFont read
 * searches the list for a font that can draw the whole text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameObjects.GameGraphics;

namespace GameObjects.GameGraphics
{
    public class GameText : ScreenGraphic
    {
        public List<SpriteFont> TextFonts { get; set; }
        /// <summary>
        /// Backing value for TextFont; the multi-font getter overwrites it on every read.
        /// </summary>
        public SpriteFont textFont { get; set; } 
        private Vector2 _textPosition;
        private float rotation;
        private SpriteEffects effects;
        private float layerDepth;
        private bool centerOrigin;
        /// <summary>
        /// May be longer than one character; splitting and line counting compare it character by
        /// character.
        /// </summary>
        public string LineBreakChar = "\n";
        private string textValue = "";

        public Vector2 TextPosition
        {
            get { return _textPosition;
                }
            set { 
                _textPosition = value; }
        }
        public Color TextColour { get; set; }

        public SpriteFont TextFont
        {
            get 
            {
                if (TextFonts == null || textValue.Length < 1)
                {
                    // With no font list or empty text, the single font is returned as set, which
                    // may be null.
                    return textFont;
                }
                else
                {
                    textFont = null;
                    // Picks the first font, in list order, whose Characters include every
                    // character of the text apart from '\n' and '\r'; later matches are ignored.
                    // Throws when none fits, and this can also surface from SetCenterOrigin.
                    foreach (SpriteFont fnt in TextFonts)
                    {
                        bool validChar = true;
                        foreach (char ch in textValue)
                        {
                            // line breaks are drawn by every font
                            if (!fnt.Characters.Contains(ch) && ch != '\n' && ch != '\r')
                            {
                                validChar = false;
                            }
                        }

                        if (validChar == true && textFont == null)
                        {
                            textFont = fnt;
                        }
                    }
                    if (textFont == null)
                    {
                        throw new Exception("TEXT FONT NOT FOUND");
                    }
                    return textFont;
                }
            }
            set { textFont = value; }
        }

        /// <summary>
        /// -1 turns the limit off, because AutoFormat acts only on values above 0. Setting a limit
        /// reformats the current text at once.
        /// </summary>
        private int maxLength = -1;
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; SetCenterOrigin(); AutoFormat(); }
        }
        private int maxLines = -1;
        public int MaxLines
        {
            get { return maxLines; }
            set { maxLines = value; SetCenterOrigin(); AutoFormat(); }
        }
        private int maxLineLength = -1;
        public int MaxLineLength
        {
            get { return maxLineLength; }
            set { maxLineLength = value; SetCenterOrigin(); AutoFormat(); }
        }
        public void AutoFormat()
        {
            if (MaxLength > 0)
            {
                if (Value.Length > MaxLength)
                {
                    // Removes one character, but the Value setter calls AutoFormat again, so
                    // trimming repeats: with MaxLength 5, "abcdefg" becomes "abcdef", then
                    // "abcde".
                    Value = Value.Remove(Value.Length - 1);
                }
            }
            if (maxLines > 0)
            {
                int length = Value.Length;
                int lengthWithoutEscape = Value.Replace(LineBreakChar, "").Length;
                // Counts line breaks by how much shorter the text gets without them. E.g. maxLines
                // 2 and "a\nb\nc" has 2 breaks, so everything from the last break is removed. That
                // leaves "a\nb", with one break and two lines.
                if ((length - lengthWithoutEscape) / LineBreakChar.Length >= maxLines)
                {
                    Value = Value.Remove(Value.LastIndexOf(LineBreakChar));
                }
            }
            if (MaxLineLength > 0)
            {
                splitBodyOfText(Value);
            }
        }
        public void splitBodyOfText(string text)
        {
            // count is the length of the current line. Existing breaks reset it, and after
            // MaxLineLength characters a break is inserted before the next character; with
            // MaxLineLength 3, "abcdef" becomes "abc\ndef".
            int count = 0;
            bool changed = false;
            string newText = "";
            for (int i = 0; i < text.Length; i++)
            {
                var thisOne = text[i];
                bool isSlashN = true;
                // Checks whether LineBreakChar starts at i; a match is copied as one unit, and i
                // skips its remaining characters.
                for (int missingCounter = 0; missingCounter < LineBreakChar.Length; missingCounter++)
                {
                    if (text.Length <= i + missingCounter)
                    {
                        isSlashN = false;
                    }
                    else
                    {
                        if (text[i + missingCounter] != LineBreakChar[missingCounter])
                        {
                            isSlashN = false;
                        }
                    }
                }
                if (count >= MaxLineLength | isSlashN == true)
                {
                    count = 0;
                    if (isSlashN)
                    {
                        i += LineBreakChar.Length - 1;
                        newText += LineBreakChar;
                    }
                    else
                    {
                        newText += LineBreakChar + thisOne.ToString();
                        changed = true;
                        // The character written after the new break starts the next line, so the
                        // count restarts at 1.
                        count = 1;
                    }
                }
                else
                {
                    newText += thisOne.ToString();
                    count += 1;
                }
            }
            // Value is reassigned only when a break was inserted, which runs AutoFormat again. The
            // second pass finds every line short enough, changes nothing and ends the recursion.
            if (changed == true)
            {
                Value = newText;
            }
        }

        public string Value
        {
            get { return textValue; }
            set
            {
                textValue = value; SetCenterOrigin(); AutoFormat();
            }
        }
        public float Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value;
            }
        }
        public bool CenterOrigin
        {
            get { return centerOrigin; }
            set
            {
                centerOrigin = value;
                SetCenterOrigin();
            }
        }
        private Vector2 origin = Vector2.Zero;
        public Vector2 Origin
        {
            get { return origin; }
            set
            {
                origin = value;
            }
        }

        private Vector2 scale = new Vector2(1, 1);
        public Vector2 Scale
        {
            get { return scale; }
            set
            {
                scale = value;
                SetCenterOrigin();
            }
        }
        public SpriteEffects Effects
        {
            get { return effects; }
            set { effects = value; }
        }
        public float LayerDepth
        {
            get { return layerDepth; }
            set { layerDepth = value; }
        }

        // Constructors
        public GameText()
            : base(ScreenGraphicType.Text)
        {
        }

        // Single Spritefont
        public GameText(string text, int posX, int posY, SpriteFont font, Color color, bool fixedPosition)
            : base(ScreenGraphicType.Text)
        {
            GraphicName = text + "_GAMETEXT*";
            // Written to the field rather than through Value, so no formatting or origin is
            // computed here.
            this.textValue = text;
            this.TextPosition = new Vector2(posX, posY);
            this.TextFont = font;
            this.TextColour = color;
            FixedPosition = fixedPosition;
        }
        public GameText(string name, string text, int posX, int posY, SpriteFont font, Color color, bool fixedPosition)
            : base(ScreenGraphicType.Text)
        {
            GraphicName = name;
            this.textValue = text;
            this.TextPosition = new Vector2(posX, posY);
            this.TextFont = font;
            this.TextColour = color;
            FixedPosition = fixedPosition;
        }

        // Multiple Font
        public GameText(string name, string text, int posX, int posY, List<SpriteFont> fonts, Color color, bool fixedPosition)
            : base(ScreenGraphicType.Text)
        {
            GraphicName = name;
            this.textValue = text;
            this.TextPosition = new Vector2(posX, posY);
            this.TextFont = null;
            // The fonts are copied into a new list, so later changes to the caller's list do not
            // affect this text.
            this.TextFonts = new List<SpriteFont>();
            foreach (var fnt in fonts)
            {
                this.TextFonts.Add(fnt);
            }
            this.TextColour = color;
            FixedPosition = fixedPosition;
        }
        public GameText(string text, int posX, int posY, List<SpriteFont> fonts, Color color, bool fixedPosition)
            : base(ScreenGraphicType.Text)
        {
            GraphicName = text + "_GAMETEXT*";
            this.textValue = text;
            this.TextPosition = new Vector2(posX, posY);
            this.TextFont = null;
            this.TextFonts = new List<SpriteFont>();
            foreach (var fnt in fonts)
            {
                this.TextFonts.Add(fnt);
            }
            this.TextColour = color;
            FixedPosition = fixedPosition;
        }

        public void SetTextPosition(int x, int y)
        {
            _textPosition.X = x;
            _textPosition.Y = y;
        }
        public void SetCenterOrigin()
        {
            if (CenterOrigin == true)
            {
                Vector2 sizeOfString = new Vector2(0, 0);
                // Measures the whole text, or only its first MaxLineLength characters once it is
                // at least that long. The origin is half the measured size: 120 by 30 gives (60,
                // 15).
                if (MaxLineLength < 0 || textValue.Length < MaxLineLength)
                {
                    sizeOfString = TextFont.MeasureString(textValue.ToString());
                }
                else
                {
                    sizeOfString = TextFont.MeasureString(textValue.ToString().Substring(0, MaxLineLength));
                }
                origin.X = sizeOfString.X / 2.0f;
                origin.Y = sizeOfString.Y / 2.0f;
            }
        }

        public bool FixedPosition
        {
            get;
            set;
        }
    }
}
