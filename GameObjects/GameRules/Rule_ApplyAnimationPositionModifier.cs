/*
 * Moves a player's sprite by a position offset that AnimationPositionModifier supplies for the
 * current animation frame, measured against the target player's sprite. All three variants share
 * one shape: Check asks whether a modifier exists and sets CriteriaMatched, then Action asks
 * again, applies the returned point through ModifyPosition and clears the flag. They differ in
 * where the frame comes from. The first reads the atlas handler and sprite id from the current
 * animation. The second uses values pushed in through its setters. The third uses the texture name
 * and sprite id list after checking every link.
 */
using System;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameItems;
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics.Animations;

namespace GameObjects.GameRules
{
    public class Rule_ApplyAnimationPositionModifier : GameRule
    {
        GamePlayer Player = null;
        public Rule_ApplyAnimationPositionModifier(GamePlayer plr)
            : base("Rule_ApplyAnimationPositionModifier - " + plr.Name, "Move a Players Sprite if override position exists for " + plr.Name)
        {
            Player = plr;
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // Any exception from the long member chain, such as a missing target player or
            // animation, is swallowed and leaves CriteriaMatched false.
            try
            {
                if (AnimationPositionModifier.GetAnimationPositionModifier(Player.PlayerAnimation.MyCurrentAnimation.GetMyAtlasHandler(), Player.PlayerAnimation.MyCurrentAnimation.GetMySpriteSheetSpriteId(), Player.TargetPlayer.PlayerGameSprite.MySprite).HasValue)
                {
                    this.CriteriaMatched = true;
                }
            }
            catch { }
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                // The lookup is repeated here rather than reused from Check, and it is not inside
                // a try, so it depends on the chain still resolving when Action runs.
                if (AnimationPositionModifier.GetAnimationPositionModifier(Player.PlayerAnimation.MyCurrentAnimation.GetMyAtlasHandler(), Player.PlayerAnimation.MyCurrentAnimation.GetMySpriteSheetSpriteId(), Player.TargetPlayer.PlayerGameSprite.MySprite).HasValue)
                { 
                    Point pos = AnimationPositionModifier.GetAnimationPositionModifier(Player.PlayerAnimation.MyCurrentAnimation.GetMyAtlasHandler(), Player.PlayerAnimation.MyCurrentAnimation.GetMySpriteSheetSpriteId(), Player.TargetPlayer.PlayerGameSprite.MySprite).Value;

                    Player.PlayerGameSprite.MySprite.ModifyPosition(pos.X, pos.Y);

                    // Passes the moved sprite to SpriteBatchActions under its graphic name, to
                    // update the matching screen graphic.
                    SpriteBatchActions.ModifyScreenGraphic(Player.PlayerGameSprite.MySprite.GraphicName, Player.PlayerGameSprite.MySprite);
                }

                this.CriteriaMatched = false;
            }
        }
    }

    public class Rule_ApplyAnimationPositionModifier2 : GameRule
    {
        GamePlayer Player = null;

        /// <summary>
        /// The atlas handler and sprite id are supplied through SetSpriteAtlasHandler and
        /// SetSpriteId. While the handler is null, Check never matches.
        /// </summary>
        SpriteAtlasHandler handler = null;
        int spriteId = 0;

        public Rule_ApplyAnimationPositionModifier2(ref GamePlayer plr)
            : base("Rule_ApplyAnimationPositionModifier - " + plr.Name, "Move a Players Sprite if override position exists for " + plr.Name)
        {
            Player = plr;
        }

        public void SetSpriteAtlasHandler(SpriteAtlasHandler h)
        {
            handler = h;
        }

        public void SetSpriteId(int s)
        {
            spriteId = s;
        }

        /// <summary>
        /// Unlike the other variants, Check does not clear CriteriaMatched first, so a match stays
        /// set until Action runs and clears it.
        /// </summary>
        public override void Check()
        {
            if (handler != null)
            {
                if (AnimationPositionModifier.GetAnimationPositionModifier(handler, spriteId, Player.TargetPlayer.PlayerGameSprite.MySprite).HasValue)
                {
                    this.CriteriaMatched = true;
                }
            }
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                Point pos = AnimationPositionModifier.GetAnimationPositionModifier(handler, spriteId, Player.TargetPlayer.PlayerGameSprite.MySprite).Value;

                Player.PlayerGameSprite.MySprite.ModifyPosition(pos.X, pos.Y);

                SpriteBatchActions.ModifyScreenGraphic(Player.PlayerGameSprite.MySprite.GraphicName, Player.PlayerGameSprite.MySprite);

                this.CriteriaMatched = false;
            }
        }
    }

    public class Rule_ApplyAnimationPositionModifier3 : GameRule
    {
        GamePlayer Player = null;

        public Rule_ApplyAnimationPositionModifier3(ref GamePlayer plr)
            : base("Rule_ApplyAnimationPositionModifier - " + plr.Name, "Move a Players Sprite if override position exists for " + plr.Name)
        {
            Player = plr;
        }

        public Rule_ApplyAnimationPositionModifier3(GamePlayer plr)
            : base("Rule_ApplyAnimationPositionModifier - " + plr.Name, "Move a Players Sprite if override position exists for " + plr.Name)
        {
            Player = plr;
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // Each link is checked before use. CurrentSpriteId must be below the count of
            // MySpriteIdList so the indexer below stays in range; for example, a list of 3 ids
            // accepts CurrentSpriteId 0 to 2.
            if ((Player != null) && 
                (Player.PlayerAnimation != null) && 
                (Player.PlayerAnimation.MyCurrentAnimation != null) && 
                (Player.PlayerAnimation.MyCurrentAnimation.MySpriteIdList.Count > 0) &&
                (Player.PlayerAnimation.MyCurrentAnimation.MySpriteIdList.Count > Player.PlayerAnimation.MyCurrentAnimation.CurrentSpriteId) &&
                (Player.TargetPlayer != null) &&
                (Player.TargetPlayer.PlayerAnimation.MyCurrentAnimation != null)
                )
            {
                // This overload takes the texture name and the sprite id stored at the current
                // list position, plus both players' animation game sprites.
                if (AnimationPositionModifier.GetAnimationPositionModifier(
                    Player.PlayerAnimation.MyCurrentAnimation.AtlasHandler.Texture.Name, 
                    Player.PlayerAnimation.MyCurrentAnimation.MySpriteIdList[Player.PlayerAnimation.MyCurrentAnimation.CurrentSpriteId], 
                    Player.PlayerAnimation.MyCurrentAnimation.MyGameSprite, 
                    Player.TargetPlayer.PlayerAnimation.MyCurrentAnimation.MyGameSprite).HasValue)
                {
                    this.CriteriaMatched = true;
                }
            }
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                Point? pos = AnimationPositionModifier.GetAnimationPositionModifier(
                    Player.PlayerAnimation.MyCurrentAnimation.AtlasHandler.Texture.Name,
                    Player.PlayerAnimation.MyCurrentAnimation.MySpriteIdList[Player.PlayerAnimation.MyCurrentAnimation.CurrentSpriteId],
                    Player.PlayerAnimation.MyCurrentAnimation.MyGameSprite,
                    Player.TargetPlayer.PlayerAnimation.MyCurrentAnimation.MyGameSprite);

                // The result is checked again because Action re-queries. Only the animation's game
                // sprite is moved; no screen graphic update is made here.
                if (pos.HasValue)
                {
                    Player.PlayerAnimation.MyCurrentAnimation.MyGameSprite.ModifyPosition(pos.Value.X, pos.Value.Y);
                }

                this.CriteriaMatched = false;
            }
        }
    }
}
