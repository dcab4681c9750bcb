/*
 * Tests the move system on a fighter whose moves are lists of stages, each stage an animation over
 * atlas cells plus a position offset. For every test the constructor switches to a new play screen
 * and resets pad touch states. It builds the fighter with two moves: Idle, one stage on cell 0,
 * and Punch, a Jab stage on cells 1–3 with offset (2, 0, 0) followed by a Hook stage on cells 5–7
 * with offset (0, 3, 0). The fighter starts on Idle with its animation marked finished. Tests then
 * register rules per frame or run Check then Action directly, and read the current move, stage,
 * animation and atlas cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameGraphics.Animations;
using GameObjects.GameManager;
using GameObjects.GameMoveRules;
using GameObjects.GameMoves;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.AI;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game framework's moves: stages of sprite-sheet animation started by buttons, entry rules, next moves and AI players
    /// </summary>
    [Collection("Game")]
    public class MoveTests
    {
        private readonly GameDriver driver;
        /// <summary>
        /// xUnit creates a new instance for each test, so these fields are rebuilt every time and
        /// no test sees another's moves.
        /// </summary>
        private GamePlayer player;
        private SingleManMove idle;
        private SingleManMove punch;
        private AnAnimation jab;
        private AnAnimation hook;

        public MoveTests(GameDriver driver)
        {
            this.driver = driver;
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
            driver.Do(() =>
            {
                GameScreenManager.ChangeScreen(new PlayGameScreen());
                GameDriver.PadTouchStatesAsNew();

                // a fighter on the cells of the keyboard's atlas: 9 across and 4 down
                SpriteAtlasHandler atlas = new SpriteAtlasHandler(TextureStore.GetTexture("InputText"), 4, 9);
                // The fighter's sprite starts on cell 0 at (100, 100), the origin for the position
                // checks.
                GameSprite sprite = new GameSprite("Fighter*", atlas.Texture, atlas.destinationRectangle(0), 100, 100);
                player = new GamePlayer("Fighter", PlayerIndex.One);
                jab = new AnAnimation(sprite, atlas, new List<int> { 1, 2, 3 });
                hook = new AnAnimation(sprite, atlas, new List<int> { 5, 6, 7 });
                idle = new SingleManMove("Idle");
                // Stages with zero duration and zero offset; Idle never moves the sprite.
                idle.MoveStages.Add(new AMoveStage("Stand", new AnAnimation(sprite, atlas, new List<int> { 0 }), TimeSpan.Zero, Vector3.Zero));
                punch = new SingleManMove("Punch");
                punch.MoveStages.Add(new AMoveStage("Jab", jab, TimeSpan.Zero, new Vector3(2, 0, 0)));
                punch.MoveStages.Add(new AMoveStage("Hook", hook, TimeSpan.Zero, new Vector3(0, 3, 0)));
                player.PlayerAnimation.MovesAvailableList.AddRange(new AMove[] { idle, punch });
                player.PlayerAnimation.ForceMove("Idle");
                // Every test begins with Idle as the current move and its animation already marked
                // finished.
                player.PlayerAnimation.MyCurrentAnimation.Finished = true;
            });
        }

        private static void Run(GameRule rule)
        {
            rule.Check();
            rule.Action();
        }

        /// <summary>
        /// Combines the source rectangle's X and Y as X + 9 × Y, 9 being the atlas's cells across,
        /// to match the cell numbers given to the animations.
        /// </summary>
        private int Cell()
        {
            return player.PlayerGameSprite.MySprite.SourcePosition.Value.X + 9 * player.PlayerGameSprite.MySprite.SourcePosition.Value.Y;
        }

        [Fact]
        public void AMoveStartedByItsButtonPlaysEachStagesAnimationAndMovesTheSprite()
        {
            driver.Do(() =>
            {
                player.PlayerAnimation.MoveButtonMappings.Add(new MoveButtonMapping(GamePadButton.A, "Idle", 3, "Idle"));
                player.PlayerAnimation.MoveButtonMappings.Add(new MoveButtonMapping(GamePadButton.A, "Idle", "Punch"));
                // A touch box for button A covering (0, 0)–(100, 100), so the tap at (50, 50)
                // presses A.
                GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.A, new Rectangle(0, 0, 100, 100));
                GameRuleManager.AddBeforeUpdateRule(new Rule_CheckPossibleAnimations(player));
                GameRuleManager.AddBeforeUpdateRule(new Rule_MovePlayerMapping(player));
            });
            GameDriver.Tap(new Point(50, 50));
            driver.StepUntil(() => player.PlayerAnimation.MyCurrentMove == punch, 2);
            driver.Do(() =>
            {
                Assert.Same(jab, player.PlayerAnimation.MyCurrentAnimation);
                // Punch has started on its Jab stage, on the first of Jab's cells.
                Assert.Equal(1, Cell());
                Rule_ManageMoveAnimate animate = new Rule_ManageMoveAnimate(player);
                List<int> cells = new List<int>();
                for (int frame = 0; frame < 6; frame++)
                {
                    Run(animate);
                    cells.Add(Cell());
                }
                // Two runs finish Jab on cells 2 and 3, the next three play Hook on cells 5, 6 and
                // 7, and the sixth stays on 7 because Hook is the last stage.
                Assert.Equal(new[] { 2, 3, 5, 6, 7, 7 }, cells);
                Assert.Same(hook, player.PlayerAnimation.MyCurrentAnimation);
                Assert.True(hook.Finished);
                // From (100, 100): x gains 4, which is Jab's offset of 2 twice, and y gains 6,
                // which is Hook's offset of 3 twice.
                Assert.Equal(new Point(104, 106), player.PlayerGameSprite.MySprite.Position.Location);
            });
        }

        [Fact]
        public void AnEntryRuleKeepsAMoveFromTheMovesPossible()
        {
            driver.Do(() =>
            {
                GamePlayer fighter = player;
                // The entry rule names Idle. Punch stays possible while the fighter is on Idle and
                // drops out once the fighter is inside Punch.
                punch.MoveEntryRules.Add(new MRule_CurrentMoveStageIs(ref fighter, new List<AMove> { idle }));
                Rule_CheckPossibleAnimations possible = new Rule_CheckPossibleAnimations(player);
                Run(possible);
                Assert.Contains(punch, player.PlayerAnimation.MovesPossibleList);
                // The stage index is zero-based, so 1 starts Punch on its Hook stage.
                player.PlayerAnimation.ForceMove("Punch", 1);
                Assert.Equal(1, player.PlayerAnimation.MyCurrentMoveStage);
                Assert.Same(hook, player.PlayerAnimation.MyCurrentAnimation);
                Run(possible);
                Assert.DoesNotContain(punch, player.PlayerAnimation.MovesPossibleList);

                punch.MoveEntryRules.Clear();
                // The sprite's x is 100, which is not more than 1000, so this rule keeps Punch
                // out.
                punch.MoveEntryRules.Add(new MRule_X_MoreThan(ref fighter, 1000, false));
                Run(possible);
                Assert.DoesNotContain(punch, player.PlayerAnimation.MovesPossibleList);
            });
        }

        [Fact]
        public void ANextMoveFollowsTheLastStageByNameOrTheFirstPossible()
        {
            driver.Do(() =>
            {
                Rule_ManageMoveAnimate animate = new Rule_ManageMoveAnimate(player);
                punch.NextMoveName = "Idle";
                player.PlayerAnimation.ForceMove("Punch", 1);
                // Three runs play Hook's three cells to the end of Punch's last stage, so the next
                // move takes over.
                for (int frame = 0; frame < 3; frame++)
                {
                    Run(animate);
                }
                Assert.Same(idle, player.PlayerAnimation.MyCurrentMove);

                // "NEXT_AVAILABLE" picks the first move in MovesPossibleList, which is Idle here.
                punch.NextMoveName = "NEXT_AVAILABLE";
                player.PlayerAnimation.MovesPossibleList = new List<AMove> { idle };
                player.PlayerAnimation.ForceMove("Punch", 1);
                for (int frame = 0; frame < 3; frame++)
                {
                    Run(animate);
                }
                Assert.Same(idle, player.PlayerAnimation.MyCurrentMove);
            });
        }

        [Fact]
        public void ButtonsThatDoNotWaitAndPositionsChangeTheMove()
        {
            driver.Do(() =>
            {
                GamePlayer fresh = new GamePlayer("Fresh", PlayerIndex.Two);
                Rule_MovePlayerMappingNoWait notStarted = new Rule_MovePlayerMappingNoWait(fresh);
                fresh.PlayerAnimation.MovePositionMappingNoWait.Add(new MovePositionMapping(null, 50, null, null, "Idle", "Punch"));
                // The fresh player has no moves set up; this run only has to complete without
                // throwing.
                Run(notStarted);

                Rule_MovePlayerMappingNoWait noWait = new Rule_MovePlayerMappingNoWait(player);
                player.PlayerAnimation.MovePositionMappingNoWait.Add(new MovePositionMapping(null, 50, null, null, "Idle", "Punch"));
                player.PlayerAnimation.MovesPossibleList = new List<AMove> { idle, punch };
                Run(noWait);
                // The no-wait rule switches from Idle to Punch on the same run.
                Assert.Same(punch, player.PlayerAnimation.MyCurrentMove);

                // a two-man move, with no other player to take the linked move
                ATwoManMove grab = new ATwoManMove("Grab") { LinkedManMoveName = "Grabbed" };
                grab.MoveStages.Add(new AMoveStage("Hold", hook, TimeSpan.Zero, Vector3.Zero));
                player.PlayerAnimation.MovesAvailableList.Add(grab);
                player.PlayerAnimation.MovePositionMappingNoWait.Add(new MovePositionMapping(null, 50, null, null, "Punch", "Grab"));
                Run(noWait);
                // Grab becomes current even though it is not in MovesPossibleList and no other
                // player takes the linked move.
                Assert.Same(grab, player.PlayerAnimation.MyCurrentMove);
            });
        }

        [Fact]
        public void AnAnimationRuleStepsThroughTheAnimationsFramesOnly()
        {
            driver.Do(() =>
            {
                hook.StartAnimation();
                Rule_UpdateAnimationSprite update = new Rule_UpdateAnimationSprite(hook.AtlasHandler, hook);
                List<int> cells = new List<int>();
                for (int frame = 0; frame < 4; frame++)
                {
                    // Each update follows a 310 ms sleep and advances Hook by one frame.
                    System.Threading.Thread.Sleep(310);
                    Run(update);
                    cells.Add(hook.MyGameSprite.SourcePosition.Value.X + 9 * hook.MyGameSprite.SourcePosition.Value.Y);
                }
                // Wrapping from 7 back to 5 shows the rule cycles within Hook's cells only.
                Assert.Equal(new[] { 6, 7, 5, 6 }, cells);
            });
        }

        [Fact]
        public void APositionModifierWaitsForItsTargetsAnimationAndAnAIPlayersDecisionPicksItsMove()
        {
            driver.Do(() =>
            {
                player.TargetPlayer = new GamePlayer("Target", PlayerIndex.Two);
                // The target player has no moves; this run only has to complete without throwing.
                Run(new Rule_ApplyAnimationPositionModifier3(player));

                player.GameAI = new AI_RandomNumbers(player);
                player.PlayerAnimation.MovesPossibleList = new List<AMove> { punch };
                List<GamePlayer> players = new List<GamePlayer> { player };
                Run(new Rule_ManageAIDecisions(players));
                // A decision alone leaves the current move as it was, still Idle.
                Assert.Same(idle, player.PlayerAnimation.MyCurrentMove);
                Run(new Rule_ManageAIActions(players));
                Assert.Same(punch, player.PlayerAnimation.MyCurrentMove);
                // The AI's number is expected to lie between 0 and 9 inclusive.
                Assert.InRange(((AI_RandomNumbers)player.GameAI).CurrentNumber, 0, 9);
            });
        }
    }
}
