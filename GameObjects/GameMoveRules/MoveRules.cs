using System;
using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GameMoves;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace GameObjects.GameMoveRules
{
    /// <summary>
    /// Mapping class to specify logic for the player based on where they are located or current state match
    /// if all set variables are found.
    /// a string name can be given on the player touch box that uses this mapping instead of the coords.
    /// </summary>
    public class MovePositionMapping
    {
        public string LocationName;
        public int? MinX;
        public int? MaxX;
        public int? MinY;
        public int? MaxY;
        public string CurrentMove;
        public int? CurrentStage;
        public string NewMove;
        public int? NewMoveStage;
        public Vector2? MovePlayer;

        /// <summary>
        /// No constructor sets CurrentStage or NewMoveStage, so they stay null until assigned after
        /// construction. This overload also leaves LocationName and MovePlayer null.
        /// </summary>
        public MovePositionMapping(int? minX, int? maxX, int? minY, int? maxY, string curMove, string newMove)
        {
            this.CurrentMove = curMove;
            this.NewMove = newMove;

            this.MinX = minX;
            this.MaxX = maxX;
            this.MinY = minY;
            this.MaxY = maxY;
        }

        public MovePositionMapping(string locationName,int? minX, int? maxX, int? minY, int? maxY, string curMove, string newMove)
        {
            this.CurrentMove = curMove;
            this.NewMove = newMove;
            this.LocationName = locationName;

            this.MinX = minX;
            this.MaxX = maxX;
            this.MinY = minY;
            this.MaxY = maxY;
        }


        /// <summary>
        /// MovePlayer is given a non-null Vector2 here, so MovePlayer.HasValue is true for mappings
        /// built this way. LocationName stays null.
        /// </summary>
        public MovePositionMapping(int? minX, int? maxX, int? minY, int? maxY, string curMove, string newMove, Vector2 movePlayer)
        {
            this.CurrentMove = curMove;
            this.NewMove = newMove;

            this.MinX = minX;
            this.MaxX = maxX;
            this.MinY = minY;
            this.MaxY = maxY;
            MovePlayer = movePlayer;
        }

        public MovePositionMapping(string locationName, int? minX, int? maxX, int? minY, int? maxY, string curMove, string newMove, Vector2 movePlayer)
        {

            this.CurrentMove = curMove;
            this.NewMove = newMove;
            this.LocationName = locationName;

            this.MinX = minX;
            this.MaxX = maxX;
            this.MinY = minY;
            this.MaxY = maxY;
            MovePlayer = movePlayer;
        }

    }

    /// <summary>
    /// Rule to test if opposition players current state is not in this list
    /// </summary>
    public class MRule_OppCurrentMoveIsNot : MoveRule
    {
        GamePlayer Player;
        List<AMove> NotAllowedMovesList;
        /// <summary>
        /// plr.Name is read in the base call, so plr must not be null. AddRange copies the
        /// elements, so later changes to the caller's list do not affect this rule.
        /// </summary>
        public MRule_OppCurrentMoveIsNot(ref GamePlayer plr, List<AMove> movesNotAllowed)
            : base("Rule_CurrentMoveIsNotList- ", "MoveIsNotListRule for " + plr.Name)
        {
            Player = plr;
            NotAllowedMovesList = new List<AMove>();
            NotAllowedMovesList.AddRange(movesNotAllowed);
        }

        /// <summary>
        /// Check if any of the  Moves set in the NotAllowedMovesList match the current move of the player
        /// </summary>
        public override void Check()
        {
            // Reset on every call so a match from an earlier check never carries over. The test is
            // on Player.TargetPlayer's move, not on Player's own move.
            CriteriaMatched = false;
            // A null current move is found only if the list itself holds null. With no null in the
            // list, a null move passes the rule.
            if (!NotAllowedMovesList.Contains(Player.TargetPlayer.PlayerAnimation.MyCurrentMove))
            {
                CriteriaMatched = true;
            }
        }
    }

    /// <summary>
    /// Rule to test if opposition players current state is not in this list
    /// this is by the name of the move being played
    /// </summary>
    public class MRule_OppCurrentMoveNameIsNot : MoveRule
    {
        GamePlayer Player;
        List<string> NotAllowedMovesList;
        public MRule_OppCurrentMoveNameIsNot(ref GamePlayer plr, List<string> movesNotAllowed)
            : base("MRule_OppCurrentMoveNameIsNot- ", "MoveIsNotListRule for " + plr.Name)
        {
            Player = plr;
            NotAllowedMovesList = new List<string>();
            NotAllowedMovesList.AddRange(movesNotAllowed);
        }

        /// <summary>
        /// Check if any of the  Moves set in the NotAllowedMovesList match the current move of the player
        /// </summary>
        public override void Check()
        {
            // Starts as matched, so when no move is being played (null) the rule passes.
            // List<string>.Contains compares names case-sensitively.
            CriteriaMatched = true;
            if (Player.TargetPlayer.PlayerAnimation.MyCurrentMove != null && NotAllowedMovesList.Contains(Player.TargetPlayer.PlayerAnimation.MyCurrentMove.MoveName))
            {
                CriteriaMatched = false;
            }
        }
    }

    /// <summary>
    /// Rule to test the X Position off the player
    /// Range must be less than the value set
    /// </summary>
    public class MRule_X_LessThan : MoveRule
    {
        private GamePlayer Player;
        private int? addXAmount;
        private int maxXAmount;
        private bool fromRight;

        public MRule_X_LessThan(ref GamePlayer plr, int moveXAmount, int maxX, bool right)
            : base("Rule_X_Diff Less Than for - " + plr.Name, "MoveXRule for " + plr.Name + " add to Y: " + moveXAmount + " is less than: " + maxX)
        {
            Player = plr;
            addXAmount = moveXAmount;
            maxXAmount = maxX;
            fromRight = right;
        }

        /// <summary>
        /// addXAmount stays null with this constructor, so Check compares the raw edge without an
        /// offset.
        /// </summary>
        public MRule_X_LessThan(ref GamePlayer plr, int maxX, bool right)
            : base("Rule_X_Diff Less Than for - " + plr.Name, "MoveXRule for " + plr.Name + " X is less than: " + maxX)
        {
            Player = plr;
            maxXAmount = maxX;
            fromRight = right;
        }
        

        /// <summary>
        /// For each of the moves the base check calls this method as well for any other individual logic that is necessary
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;
            // fromRight picks the right or the left edge of the sprite rectangle.
            int tempx = (fromRight) ? Player.PlayerGameSprite.MySprite.Position.Right : Player.PlayerGameSprite.MySprite.Position.Left;
            // The comparison is inclusive. For example, with Right = 120, addXAmount = 10 and
            // maxXAmount = 130, the test is 130 <= 130, which matches.
            if ((addXAmount.HasValue ? tempx + addXAmount.Value : tempx) <= maxXAmount)
            {
                CriteriaMatched = true;
            }
        }
    }

    /// <summary>
    /// Rule to test the X Position off the player
    /// Range must be more than the value set
    /// </summary>
    public class MRule_X_MoreThan : MoveRule
    {
        private GamePlayer Player;
        private int? addXAmount;
        private int minXAmount;
        private bool fromRight;
        public MRule_X_MoreThan(ref GamePlayer plr, int moveXAmount, int maxX, bool right)
            : base("Rule_X_Diff More Than for - " + plr.Name, "MoveXRule for " + plr.Name + " add to X: " + moveXAmount + " is more than: " + maxX)
        {
            Player = plr;
            addXAmount = moveXAmount;
            // The maxX argument is stored as the lower bound.
            minXAmount = maxX;
            fromRight = right;
        }


        public MRule_X_MoreThan(ref GamePlayer plr, int maxX, bool right)
            : base("Rule_X_Diff More Than for - " + plr.Name, "MoveXRule for " + plr.Name + " x is more than: " + maxX)
        {
            Player = plr;
            minXAmount = maxX;
            fromRight = right;
        }

        /// <summary>
        /// For each of the moves the base check calls this method as well for any other individual logic that is necessary
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;
            int tempx = (fromRight) ? Player.PlayerGameSprite.MySprite.Position.Right : Player.PlayerGameSprite.MySprite.Position.Left;
            // The comparison is inclusive. For example, with Left = 50, no offset and minXAmount =
            // 50, the rule matches; a Left of 49 does not.
            if ((addXAmount.HasValue ? tempx + addXAmount.Value : tempx) >= minXAmount)
            {
                CriteriaMatched = true;
            }
        }

    }

    /// <summary>
    /// Rule to test the Y of the player, must be Less than specified
    /// </summary>
    public class MRule_Y_LessThan : MoveRule
    {
        private GamePlayer Player;
        private int? addYAmount;
        private int maxYAmount;
        private bool fromBottom;
        public MRule_Y_LessThan(ref GamePlayer plr, int moveYAmount, int maxY, bool bottom)
            : base("Rule_Y_Diff Less Than for - " + plr.Name, "MoveYRule for " + plr.Name + " add to Y: " + moveYAmount + " is less than: " + maxY)
        {
            Player = plr;
            addYAmount = moveYAmount;
            maxYAmount = maxY;
            fromBottom = bottom;
        }


        /// <summary>
        /// addYAmount stays null with this constructor, so Check compares the raw edge without an
        /// offset.
        /// </summary>
        public MRule_Y_LessThan(ref GamePlayer plr, int maxY, bool bottom)
            : base("Rule_Y_Diff Less Than for - " + plr.Name, "MoveYRule for " + plr.Name + " Y is less than: " + maxY)
        {
            Player = plr;
            maxYAmount = maxY;
            fromBottom = bottom;
        }

        /// <summary>
        /// For each of the moves the base check calls this method as well for any other individual logic that is necessary
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;
            // fromBottom picks the bottom or the top edge of the sprite rectangle.
            int tempy = (fromBottom) ? Player.PlayerGameSprite.MySprite.Position.Bottom : Player.PlayerGameSprite.MySprite.Position.Top;
            // The comparison is inclusive. For example, with Top = 200, addYAmount = -20 and
            // maxYAmount = 180, the test is 180 <= 180, which matches.
            if ((addYAmount.HasValue ? tempy + addYAmount.Value : tempy) <= maxYAmount)
            {
                CriteriaMatched = true;
            }

        }
    }
}
