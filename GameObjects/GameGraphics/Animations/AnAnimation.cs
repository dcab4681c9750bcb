using System.Collections.Generic;

namespace GameObjects.GameGraphics.Animations
{
    /// <summary>
    /// Steps a GameSprite through a list of sprite ids of an atlas
    /// </summary>
    public class AnAnimation
    {
        /// <summary>
        /// Index into MySpriteIdList, not an atlas sprite id; GetMySpriteSheetSpriteId maps it.
        /// </summary>
        private int currentSpriteId;

        public GameSprite MyGameSprite { get; private set; }
        public SpriteAtlasHandler AtlasHandler { get; private set; }
        public List<int> MySpriteIdList { get; private set; }
        public bool Finished { get; set; }

        /// <summary>
        /// The place in MySpriteIdList of the sprite shown
        /// </summary>
        public int CurrentSpriteId
        {
            get { return currentSpriteId; }
        }

        public AnAnimation(GameSprite sprite, SpriteAtlasHandler atlasHandler, List<int> spriteIdList)
        {
            MyGameSprite = sprite;
            AtlasHandler = atlasHandler;
            MySpriteIdList = spriteIdList;
        }

        public void StartAnimation()
        {
            // Goes back to the first id and shows it at once, so the first frame appears before
            // any update.
            currentSpriteId = 0;
            Finished = false;
            MyGameSprite.ModifySourcePosition(AtlasHandler.destinationRectangle(GetMySpriteSheetSpriteId()));
        }

        /// <summary>
        /// Shows the next sprite of the list; returns true once the last one has been shown for a frame
        /// </summary>
        public bool UpdateMyDisplayedSprite()
        {
            // Stops on the last id instead of wrapping. With a single id, the first call already
            // returns true.
            if (currentSpriteId < MySpriteIdList.Count - 1)
            {
                currentSpriteId++;
                MyGameSprite.ModifySourcePosition(AtlasHandler.destinationRectangle(GetMySpriteSheetSpriteId()));
                return false;
            }
            return true;
        }

        public SpriteAtlasHandler GetMyAtlasHandler()
        {
            return AtlasHandler;
        }

        public int GetMySpriteSheetSpriteId()
        {
            // Maps the list place to the atlas id; e.g. list {7, 3} at place 1 gives 3.
            return MySpriteIdList[currentSpriteId];
        }
    }
}
