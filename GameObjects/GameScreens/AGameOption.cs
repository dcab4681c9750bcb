using System.Collections.Generic;
using GameObjects.GameGraphics;

using Microsoft.Xna.Framework;
using GameObjects;
using GameObjects.GameManager;
using GameObjects.GameStates;

  


namespace GameObjects.GameScreens
{
    /// <summary>
    /// A titled box listing its selections one below another, keyed by selection name.
    /// </summary>
    public class AGameOption
    {
        
        /*
         *  GAME OPTIONS
         */
        public string OptionName;
        public Dictionary<string, AGameOptionSelection> OptionSelections = new Dictionary<string, AGameOptionSelection>();
        public string TextureName = "Box";
        /// <summary>
        /// This is the position of the whole selection box.
        /// </summary>
        public Rectangle Position;
        /// <summary>
        /// Size of the game option box
        /// </summary>
        public int height = 500;
        public int width = 500;

        public int FirstSelection_X = 100;
        public int FirstSelection_Y = 100;
        public int GapBetweenSelections = 5;

        /// <summary>
        /// Constructor that takes a list of options
        /// </summary>
        /// <param name="name"></param>
        /// <param name="selections"></param>
        public AGameOption(string name, List<AGameOptionSelection> selections)
        {
            this.OptionName = name;
            this.OptionSelections = new Dictionary<string,AGameOptionSelection>();
            foreach (AGameOptionSelection ags in selections)
            {
                // A repeated SelectionName throws from Dictionary.Add, as it does in
                // AddOptionSelection.
                this.OptionSelections.Add(ags.SelectionName, ags);  
            }
        }

        /// <summary>
        /// Constructor that builds with no option selections
        /// </summary>
        /// <param name="name"></param>
        public AGameOption(string name)
        {
            this.OptionName = name;
            this.OptionSelections = new Dictionary<string, AGameOptionSelection>();
        }

        /// <summary>
        /// Add game option to dictionary
        /// </summary>
        /// <param name="selection"></param>
        public void AddOptionSelection(AGameOptionSelection selection)
        {
            if (this.OptionSelections == null)
            {
                this.OptionSelections = new Dictionary<string, AGameOptionSelection>();
            }
            this.OptionSelections.Add(selection.SelectionName, selection);
        }

        public void SetPosition(Point p)
        {
            // The size is taken from width and height at the time of this call. Changing them
            // later has no effect until SetPosition is called again.
            this.Position = new Rectangle(p.X, p.Y, width, height);
        }

        /// <summary>
        /// Set all the graphics for display, first the title box and then all the options
        /// </summary>
        public void DrawOption()
        {
            GameText t = new GameText();
            t.GraphicName = OptionName + "*";
            t.TextFont = SharedValues.Font;
            t.TextColour = Color.Black;
            t.Value = OptionName;
            t.TextPosition = new Vector2(Position.X, Position.Y);
            // The box sprite and the title text both use the name OptionName + "*".
            SpriteBatchActions.AddScreenGraphics(new GameSprite(OptionName + "*", TextureStore.GetTexture(TextureName)
                    , Position.X, Position.Y));
            SpriteBatchActions.AddScreenGraphics(t);
            // Selections start FirstSelection_X and FirstSelection_Y inside the box. Each next one
            // sits GapBetweenSelections below the previous background. Example: Position.Y 100
            // puts the first at 200; if that background ends at 230, the next goes at 235.
            int selectionY = Position.Y + FirstSelection_Y;
            foreach (string s in OptionSelections.Keys)
            {
                // Only X and Y of this rectangle are used when drawing the selection.
                OptionSelections[s].SetPosition(new Rectangle(Position.X + FirstSelection_X, selectionY, width, height));
                OptionSelections[s].DrawSelection();
                // Reads the Background that DrawSelection has just rebuilt, so this must come
                // after the draw.
                selectionY = OptionSelections[s].Background.Position.Bottom + GapBetweenSelections;
            }
        }
        
    }
}
