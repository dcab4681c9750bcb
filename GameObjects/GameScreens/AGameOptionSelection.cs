/*
 * One selectable entry of an option box, drawn as a background sprite with its name as text on
 * top. Setting IsSelected switches the current back and text colours to the selected or
 * not-selected pair and redraws at once. Each draw first removes the two graphics registered under
 * names built from SelectionName, then registers fresh ones, so redraws replace rather than stack.
 * AGameOption calls SetPosition and then DrawSelection, and reads Background.Position to place the
 * next entry below.
 */
using Microsoft.Xna.Framework;
using GameObjects;
using GameObjects.GameManager;
using GameObjects.GameGraphics;
using GameObjects.GameStates;

namespace GameObjects.GameScreens
{
    public class AGameOptionSelection
    {

        private bool isSelected = false;
        /// <summary>
        /// Background graphic
        /// </summary>
        public GameSprite Background = new GameSprite();
        /// <summary>
        /// Name of the texture used on the background, see content project
        /// </summary>
        public string BackgroundTextureName = "SelectionBackground";
        
        /// <summary>
        /// On screen graphca that displays the text
        /// </summary>
        public GameText TextSprite = new GameText();

        public string SelectionName { get; set; }
        /// <summary>
        /// Only X and Y of this rectangle reach the drawing code; its width and height are stored
        /// but not used here.
        /// </summary>
        private Rectangle Position = new Rectangle(0,0,200,30);

        public Vector2 TextScale = new Vector2(1);
        /// <summary>
        /// The text's offset in pixels from the background's top-left corner. For example, a
        /// selection at (100, 200) puts its text at (102, 202).
        /// </summary>
        private int padding = 2;

        private Color CurrentBackColor = Color.Gray;
        /// <summary>
        /// These four colours are copied into the current colours only inside the IsSelected
        /// setter. Changing them afterwards shows nothing until IsSelected is set again.
        /// </summary>
        public Color IsSelectedBackColor = Color.Green;
        public Color NotSelectedBackColor = Color.Gray;

        private Color CurrentTextColor = Color.Black;
        public Color IsSelectedTextColor = Color.Black;
        public Color NotSelectedTextColor = Color.Black;
        

            /// <summary>
            /// Set to true to highlight the option
            /// </summary>
        public bool IsSelected
        {
            get { return this.isSelected;  }
            set
            {
                this.isSelected = value;
                if (this.isSelected == true)
                {
                    this.CurrentBackColor = this.IsSelectedBackColor;
                    this.CurrentTextColor = this.IsSelectedTextColor;
                }
                else
                {
                    this.CurrentBackColor = this.NotSelectedBackColor;
                    this.CurrentTextColor = this.NotSelectedTextColor;
                }

                // Redraws immediately, using the current SelectionName and Position, so the colour
                // change appears without a separate draw call.
                this.DrawSelection();
            }
        }

        /// <summary>
        /// Empty hooks for subclasses to override; the IsSelected setter does not call them.
        /// </summary>
        public virtual void SetIsSelected() { }

        public virtual void SetIsNotSelected() { }

        public void SetPosition(Rectangle loc)
        {
            this.Position = new Rectangle(loc.X, loc.Y, loc.Width, loc.Height);
        }

        /// <summary>
        /// Add graphics to SharedValues.SpriteBatch
        /// </summary>
        public void DrawSelection()
        {
            this.DrawSelection(Position.X, Position.Y);
        }

        public void DrawSelection(int posX, int posY)
        {
            // Each draw creates new sprite objects under the same names, so the old pair is
            // removed first to leave one background and one text per selection.
            RemoveSelectionSprite();
            // The _BACKGROUND* suffix keeps this name apart from the text's SelectionName* name,
            // and RemoveSelectionSprite must build the same two names.
            this.Background = new GameSprite(SelectionName + "_BACKGROUND*"
                    , TextureStore.GetTexture(BackgroundTextureName)
                    , posX, posY
                    );
            this.Background.Colour = this.CurrentBackColor;

            SpriteBatchActions.AddScreenGraphics(this.Background);


            this.TextSprite = new GameText();
            this.TextSprite.GraphicName = SelectionName + "*";
            this.TextSprite.Scale = this.TextScale;
            this.TextSprite.TextColour = this.CurrentTextColor;
            this.TextSprite.TextFont = SharedValues.Font;
            this.TextSprite.TextPosition = new Vector2(posX + padding, posY + padding);
            this.TextSprite.Value = SelectionName;

            SpriteBatchActions.AddScreenGraphics(TextSprite);
        }

        private void RemoveSelectionSprite()
        {
            SpriteBatchActions.RemoveScreenGraphics(this.SelectionName + "_BACKGROUND*");
            SpriteBatchActions.RemoveScreenGraphics(this.SelectionName + "*");
        }

        /// <summary>
        /// Extend a game option selection class, overriding this method to set an actions that should take
        /// place when the selection is highlighted and chosen
        /// </summary>
        public virtual void ActionSelected() { }


    }
}
