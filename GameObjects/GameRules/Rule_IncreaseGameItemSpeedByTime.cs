/*
 * Adds fixed amounts to a moving item's X and Y speed each time a set interval passes. Check flags
 * the rule once the stored deadline is behind the current time, and Action applies the increase
 * and sets the next deadline. Items that are not IMove2DDirectionItem never match.
 */
using System;
using GameObjects.GameItems;
namespace GameObjects.GameRules
{
    public class Rule_IncreaseGameItemSpeedByTime : GameRule
    {
        private GameItem gameItem;
        private TimeSpan timeStep;
        private int increaseX = 0;
        private int increaseY = 0;
        private DateTime nextIncrease = DateTime.Now.AddHours(1);


        public Rule_IncreaseGameItemSpeedByTime(GameItem item, TimeSpan timeStep, int increaseX, int increaseY) : base("Rule_IncreaseGameItemSpeedByTime: " + item.Name, item.Name + " : Increase speed every : " + timeStep.TotalMilliseconds + " millis")
        {
            gameItem = item;
            this.timeStep = timeStep;
            this.increaseX = increaseX;
            this.increaseY = increaseY;
            // The first increase comes one timeStep after construction; the field's one-hour
            // default is always replaced here.
            nextIncrease = DateTime.Now.Add(this.timeStep);
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (gameItem is IMove2DDirectionItem)
            {
                if (nextIncrease < DateTime.Now)
                {
                    CriteriaMatched = true;
                }
            }
        }

        public override void Action()
        {
            if(CriteriaMatched == true)
            {
                if(gameItem is IMove2DDirectionItem)
                {
                    IMove2DDirectionItem move2DDItem = (IMove2DDirectionItem)gameItem;
                    move2DDItem.XSpeed = move2DDItem.XSpeed + increaseX;
                    move2DDItem.YSpeed = move2DDItem.YSpeed + increaseY;
                }
            
                // The next deadline counts from now, not from the missed one, so a late pass
                // delays later steps instead of stacking them. For example, with a 5 s step that
                // is acted on at 5.3 s, the next increase is due at 10.3 s.
                nextIncrease = DateTime.Now.Add(timeStep);
                CriteriaMatched = false;
            }
        }
    }
}
