using System;
using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using Microsoft.Xna.Framework;
using System.Linq;

namespace GameObjects.GameDebugging
{
    /// <summary>
    /// Display information to the screen
    /// </summary>
    public class DebugScreenOutput
    {
        /// <summary>
        /// Low Tech 
        /// Outputs debug to screen, only use for temp metrics. 
        /// Can output high CPU Usage when creating , removing debug prints continuously.
        /// </summary>
        private Dictionary<string, GameText> DebugText = new Dictionary<string, GameText>();

        /// <summary>
        /// The scale of the text shown
        /// </summary>
        public int TextScale = 2;

        /// <summary>
        /// The colour of the text shown
        /// </summary>
        public Color TextColor = Color.Red;

        /// <summary>
        /// The starting position for the debug text output
        /// </summary>
        public Vector2 StartPosition = new Vector2(50, 50);

        /// <summary>
        /// The gap in-between each debug text item
        /// </summary>
        public int TextSpacing
        {
            // Grows with the scale at 15 pixels per unit. The default scale of 2 gives a 30 pixel
            // gap.
            get { return 15 * TextScale; }
        }


        /// <summary>
        /// Add debug output to the screen. If the identifier already exists, it updates the value of it
        /// </summary>
        /// <param name="identifier">Identifier of the debug text</param>
        /// <param name="text">Value of the text</param>
        public void AddDebugOutput(string identifier, string text)
        {
            AddDebugOutput(identifier, text, false);
        }

        /// <summary>
        /// Add debug output to the screen. If the identifier already exists, it updates the value of it
        /// </summary>
        /// <param name="identifier">Identifier of the debug text</param>
        /// <param name="text">Value of the text</param>
        /// <param name="DisplayNow">Set true to display the text at the same time</param>
        public void AddDebugOutput(string identifier, string text, bool DisplayNow)
        {
            // An existing identifier only gets its Value replaced. Position, colour and scale stay
            // as they were first set, so later TextScale or TextColor changes reach only new
            // entries.
            if (DebugText.Keys.Contains(identifier))
            {
                DebugText[identifier].Value = text;
            }
            else
            {
                var startY = StartPosition.Y; 
                if(DebugText.Count > 0)
                {
                    // A new entry goes one TextSpacing below the entry under the last key. For
                    // example, start Y 50 with scale 2 gives lines at 50, 80 and 110.
                    startY = DebugText[DebugText.Keys.ElementAt(DebugText.Keys.Count - 1)].TextPosition.Y + TextSpacing;
                }
                DebugText.Add(identifier, new GameText());
                DebugText[identifier].FixedPosition = true;
                // The identifier is used as the graphic name so the Remove and Modify calls on the
                // sprite batch can find this text later.
                DebugText[identifier].GraphicName = identifier;
                DebugText[identifier].Scale = new Vector2(TextScale);
                DebugText[identifier].TextColour = TextColor;
                DebugText[identifier].TextPosition = new Vector2(StartPosition.X, startY);
                DebugText[identifier].Value = text;
                // The font is read from SharedValues once, when the entry is created.
                DebugText[identifier].TextFont = SharedValues.Font;
            }

            // The graphic under this name is removed before it is added, so repeated calls with
            // DisplayNow do not stack graphics of the same name.
            if (DisplayNow)
            {
                if (UseSpriteBatchBackup)
                {
                    SpriteBatchActionsBackup.RemoveScreenGraphics(identifier);
                    SpriteBatchActionsBackup.AddScreenGraphics(DebugText[identifier]);
                }
                else
                {
                    SpriteBatchActions.RemoveScreenGraphics(identifier);
                    SpriteBatchActions.AddScreenGraphics(DebugText[identifier]);
                }     
            }
        }

        /// <summary>
        /// This flag is read on every call. If it is switched while text is shown, the text stays
        /// on the other batch, where Hide and Remove no longer reach it.
        /// </summary>
        public bool UseSpriteBatchBackup = false;

        /// <summary>
        /// Remove all on screen debug text
        /// </summary>
        public void RemoveAllDebugOutput()
        {
            // Must run before the dictionary is replaced, because hiding needs the stored names to
            // remove the graphics from the screen.
            HideOutPutText();
            DebugText = new Dictionary<string, GameText>();
        }

        /// <summary>
        /// Remove the last debug output 
        /// </summary>
        public void RemoveLastDebugOutput()
        {
            // At least one entry is required. With none, ElementAt(-1) throws
            // ArgumentOutOfRangeException.
            var itemIdentifier = DebugText.Keys.ElementAt(DebugText.Keys.Count - 1);
            if (UseSpriteBatchBackup)
            {
                SpriteBatchActionsBackup.RemoveScreenGraphics(DebugText[itemIdentifier].GraphicName);
            }
            else
            {
                SpriteBatchActions.RemoveScreenGraphics(DebugText[itemIdentifier].GraphicName);
            }
            DebugText.Remove(itemIdentifier);
        }

        /// <summary>
        /// Modify the output shown for specific item. It adds a new shown item if it does not currently exist
        /// </summary>
        /// <param name="identifier">Identifier of the item to update</param>
        /// <param name="text">The value of the item</param>
        public void ModifyDebugOutput(string identifier, string text)
        {
            // Only an entry that already exists is pushed to the shown graphic. A new one goes
            // through AddDebugOutput without display and stays hidden until ShowOutPutText is
            // called.
            if (DebugText.ContainsKey(identifier))
            {
                DebugText[identifier].Value = text;
                if (UseSpriteBatchBackup)
                {
                    SpriteBatchActionsBackup.ModifyScreenGraphic(DebugText[identifier].GraphicName, DebugText[identifier]);
                }
                else
                {
                    SpriteBatchActions.ModifyScreenGraphic(DebugText[identifier].GraphicName, DebugText[identifier]);
                }   
            }
            else
            {
                AddDebugOutput(identifier, text);
            }
        }

        /// <summary>
        /// shows the debug output
        /// </summary>
        public void ShowOutPutText()
        {
            // Hides first so that calling Show twice does not add every text a second time.
            HideOutPutText();
            foreach (var key in DebugText.Keys)
            {
                if (UseSpriteBatchBackup)
                {
                    SpriteBatchActionsBackup.AddScreenGraphics(DebugText[key]);
                }
                else
                {
                    SpriteBatchActions.AddScreenGraphics(DebugText[key]);
                }             
            }
        }

        /// <summary>
        /// Hides the debug output from the screen without removing the data
        /// </summary>
        public void HideOutPutText()
        {
            // Only the graphics are removed. The dictionary is kept so ShowOutPutText can put the
            // same texts back.
            foreach (var key in DebugText.Keys)
            {
                if (UseSpriteBatchBackup)
                {
                    SpriteBatchActionsBackup.RemoveScreenGraphics(DebugText[key].GraphicName);
                }
                else
                {
                    SpriteBatchActions.RemoveScreenGraphics(DebugText[key].GraphicName);
                }
            }
        }
    }
}
