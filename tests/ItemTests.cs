/*
 * Exercises the framework's item rules inside the shared game driver, one test per topic. Each
 * test runs its game code through driver.Do, builds balls, players and sprites with the helpers
 * below, and runs rules in one of two ways: directly with Check then Action, or by registering
 * them with GameRuleManager and stepping frames until a condition holds. The constructor waits for
 * the loading screen to go and switches to a new PlayGameScreen, so each test begins on a play
 * screen. SharedValues, GameLevelActions and the screen graphics are global, so a test that
 * replaces one of them, such as the player list, puts it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameItems;
using GameObjects.GameItems.Items;
using GameObjects.GameItems.Items.EnergyBars;
using GameObjects.GameLevels;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GameRules;
using GameObjects.GameScreens;
using GameObjects.GameWorldItems;
using Microsoft.Xna.Framework;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game framework's items and their rules: moving, bouncing, goals, hits and lives, levels and energy bars
    /// </summary>
    [Collection("Game")]
    public class ItemTests
    {
        /// <summary>
        /// Handed in by xUnit and shared by the test classes of the "Game" collection; every call
        /// into game state goes through it.
        /// </summary>
        private readonly GameDriver driver;

        public ItemTests(GameDriver driver)
        {
            this.driver = driver;
            // The limit of 20 is passed to the driver. The screen change below runs only after
            // loading has ended.
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
            // A new PlayGameScreen for every test; the level test later reads it back through
            // GameScreenManager.CurrentScreen.
            driver.Do(() => GameScreenManager.ChangeScreen(new PlayGameScreen()));
        }

        /// <summary>
        /// Builds a 10×10 ball from the "Pixel" texture at (x, y) with the given speeds and
        /// direction modifiers. The first test relies on the constructor having put it into
        /// SharedValues.Items.
        /// </summary>
        private static GameBall2 Ball(int x, int y, int xSpeed, int ySpeed, MovingDirectionModifier xDirection, MovingDirectionModifier yDirection)
        {
            GameBall2 ball = new GameBall2("Ball*", "Pixel", x, y, 10, 10);
            ball.SetMovement(xSpeed, ySpeed, xDirection, yDirection);
            return ball;
        }

        /// <summary>
        /// Runs a rule once outside the frame loop, calling Check and then Action in that order.
        /// </summary>
        private static void Run(GameRule rule)
        {
            rule.Check();
            rule.Action();
        }

        /// <summary>
        /// A player on PlayerIndex.Two whose sprite is placed at the given rectangle, which the hit
        /// and goal rules use.
        /// </summary>
        private static GamePlayer Player(Rectangle position)
        {
            GamePlayer player = new GamePlayer("Player", PlayerIndex.Two);
            player.PlayerGameSprite.MySprite.Position = position;
            return player;
        }

        [Fact]
        public void ABallIsAnItemThatMovesByItsSpeedFasterWithTimeAndBackToItsStartSpeed()
        {
            driver.Do(() =>
            {
                GameBall2 ball = Ball(100, 100, 3, 2, MovingDirectionModifier.INCREASE, MovingDirectionModifier.DECREASE);
                Assert.Contains(ball, SharedValues.Items);
                // The ball's source rectangle is expected to be the 1×1 area at the texture's
                // origin.
                Assert.Equal(new Rectangle(0, 0, 1, 1), ball.MySprite.SourcePosition);
                GameWorldItem world = new GameWorldItem("World");
                Assert.Contains(world, SharedValues.GameWorldItems);

                Run(new Rule_MoveGameItemByDirection(ball));
                // One move adds the speed in the direction of each modifier: x is 100 + 3 = 103, y
                // is 100 − 2 = 98.
                Assert.Equal(new Point(103, 98), ball.MySprite.Position.Location);

                // The interval is 1 ms, the x step is 2 and the y step is 1. The 5 ms sleep makes
                // sure at least one interval has passed before the run.
                GameRule faster = new Rule_IncreaseGameItemSpeedByTime(ball, TimeSpan.FromMilliseconds(1), 2, 1);
                System.Threading.Thread.Sleep(5);
                Run(faster);
                // Although about five intervals passed, one run gives a single step: 3 + 2 = 5 and
                // 2 + 1 = 3.
                Assert.Equal(new Point(5, 3), new Point(ball.XSpeed, ball.YSpeed));
                ball.ResetBallSpeed();
                // ResetBallSpeed goes back to the speeds given to SetMovement, not to zero.
                Assert.Equal(new Point(3, 2), new Point(ball.XSpeed, ball.YSpeed));
            });
        }

        [Fact]
        public void ABallBouncesOffTheScreensEdgeAndOutOfABoxItFliesInto()
        {
            driver.Do(() =>
            {
                // The ball is 10 wide, so starting 5 short of the window width puts its right edge
                // 5 past the screen while it moves right.
                GameBall2 ball = Ball(SharedValues.WindowWidth - 5, 100, 4, 0, MovingDirectionModifier.INCREASE, MovingDirectionModifier.STATIC);
                Run(new Rule_BounceDirectionItem(ball));
                Assert.Equal(MovingDirectionModifier.DECREASE, ball.XDirection);

                // The box's bottom is 150 and its right edge is 200; the two balls below each
                // straddle one of these edges.
                Rectangle box = new Rectangle(100, 100, 100, 50);
                // This ball spans y 145 to 155, across the bottom edge at 150, and it is moving up
                // into the box.
                GameBall2 up = Ball(150, 145, 0, 8, MovingDirectionModifier.STATIC, MovingDirectionModifier.DECREASE);
                Run(new Rule_BounceOutsideDirectionItem(up, box));
                Assert.Equal(MovingDirectionModifier.INCREASE, up.YDirection);
                // The direction flips, and the ball is also pushed out so its top sits on the
                // box's bottom edge.
                Assert.Equal(box.Bottom, up.MySprite.Position.Top);

                // This ball spans x 195 to 205, across the right edge at 200, and it is moving
                // left into the box.
                GameBall2 left = Ball(195, 120, 8, 0, MovingDirectionModifier.DECREASE, MovingDirectionModifier.STATIC);
                Run(new Rule_BounceOutsideDirectionItem(left, box));
                Assert.Equal(MovingDirectionModifier.INCREASE, left.XDirection);
                Assert.Equal(box.Right, left.MySprite.Position.Left);
            });
        }

        [Fact]
        public void AGoalScoresOnceForThePlayerShowsTheGoalAndPlayGoesOn()
        {
            // Declared outside the lambdas so the later Do and StepUntil calls can read them.
            GamePlayer player = null;
            GameBall2 ball = null;
            driver.Do(() =>
            {
                player = Player(new Rectangle(0, 0, 10, 10));
                ball = Ball(100, 100, 0, 0, MovingDirectionModifier.STATIC, MovingDirectionModifier.STATIC);
                // A 20×20 goal at (100, 100), overlapping the still ball from the start.
                GameSprite goal = new GameSprite("Goal*", TextureStore.GetTexture("Pixel"), 100, 100) { Position = new Rectangle(100, 100, 20, 20) };
                // Registered to run before each update, so the goal is checked frame by frame
                // while the driver steps.
                GameRuleManager.AddBeforeUpdateRule(new Rule_CheckGoalScored(player, ball.MySprite, goal, true, false));
            });
            driver.StepUntil(() => player.Score.Value == 1, 2);
            driver.Do(() => Assert.Contains(SpriteBatchActions.ScreenGraphics.OfType<GameText>(), text => text.Value == "GOAL"));
            // The ball still sits on the goal through these 2.5 stepped, yet the score must stay
            // at 1, because one stay in the goal scores only once.
            driver.StepFor(2.5);
            driver.Do(() =>
            {
                Assert.Equal(1, player.Score.Value);
                // By now the "OverlayBox*" graphic must be gone from the screen, so play has gone
                // on.
                Assert.DoesNotContain(SpriteBatchActions.ScreenGraphics, graphic => graphic.GraphicName == "OverlayBox*");
                // Moves the ball off the goal. A second goal is then expected once it is placed at
                // (105, 105), inside the goal.
                ball.MySprite.ModifyPosition(300, 300);
            });
            driver.StepFor(0.2);
            driver.Do(() => ball.MySprite.ModifyPosition(105, 105));
            driver.StepUntil(() => player.Score.Value == 2, 2);
        }

        /// <summary>
        /// Overrides both life hooks to record each call in order, so the test sees how many times
        /// each was called and in what sequence.
        /// </summary>
        private class LifeRule : Rule_LoseLifeWhenHit
        {
            /// <summary>
            /// Call names in the order they happened: "lost" for each life and "all lost" once the
            /// lives reach zero.
            /// </summary>
            public List<string> Reported = new List<string>();

            public LifeRule(GameBall2 ball, Rectangle border, GamePlayer player)
                : base(ball, border, player)
            {
            }

            public override void HandleLostLife()
            {
                Reported.Add("lost");
            }

            public override void HandleAllLifesLost()
            {
                Reported.Add("all lost");
            }
        }

        [Fact]
        public void AHitAddsToTheScoreOrTakesALifeAndTheLastLifeLostIsReported()
        {
            driver.Do(() =>
            {
                GamePlayer player = Player(new Rectangle(0, 0, 10, 10));
                Rectangle zone = new Rectangle(0, 0, 50, 50);
                // The inZone ball lies inside the 50×50 zone at (10, 10); the other ball, at (200,
                // 200), lies outside it.
                GameBall2 inZone = Ball(10, 10, 1, 1, MovingDirectionModifier.INCREASE, MovingDirectionModifier.INCREASE);
                GameBall2 outside = Ball(200, 200, 1, 1, MovingDirectionModifier.INCREASE, MovingDirectionModifier.INCREASE);
                Run(new Rule_AddScoreWhenHit(inZone, zone, player));
                Run(new Rule_AddScoreWhenHit(outside, zone, player));
                // Only the ball in the zone scores, so two runs leave the new player on 1.
                Assert.Equal(1, player.Score.Value);

                // With two lives, the second hit takes the last life.
                player.Lifes = 2;
                LifeRule lives = new LifeRule(inZone, zone, player);
                Run(lives);
                Assert.Equal(new[] { "lost" }, lives.Reported);
                Run(lives);
                // The last lost life is still reported as "lost", and "all lost" follows it.
                // HandleLostLife runs before HandleAllLifesLost.
                Assert.Equal(new[] { "lost", "lost", "all lost" }, lives.Reported);
                Assert.Equal(0, player.Lifes);
            });
        }

        [Fact]
        public void LevelsGoUpAndDownInOrderAndACompletedLevelShowsItsNumberAndTime()
        {
            GamePlayer player = null;
            driver.Do(() =>
            {
                // Clears the global level list so the numbers below count only this test's three
                // levels.
                GameLevelActions.RemoveAllLevels();
                for (int target = 10; target <= 30; target += 10)
                {
                    // Targets 10, 20 and 30, with target times 60, 120 and 180.
                    GameLevelActions.AddLevel(new GameLevel { LevelTargetScore = target, LevelTargetTime = target * 6 });
                }
                player = Player(new Rectangle(0, 0, 10, 10));
                GameLevelActions.GoToFirstLevel(player);
                Assert.Equal(1, player.Level.LevelNumber);
                GameLevelActions.DecreaseLevel(player);
                // Decreasing from the first level keeps the player on level 1.
                Assert.Equal(1, player.Level.LevelNumber);
                GameLevelActions.IncreaseLevel(player);
                Assert.Equal(2, player.Level.LevelNumber);
                GameLevelActions.GoToLevel(player, 2);
                // GoToLevel takes a zero-based index: index 2 is the third level, whose time is 30
                // × 6 = 180.
                Assert.Equal(3, player.Level.LevelNumber);
                Assert.Equal(180, player.Level.LevelTargetTime);
                GameLevelActions.DecreaseLevel(player);
                Assert.Equal(2, player.Level.LevelNumber);

                player.Score.Value = 25;
                // A score of 25 meets level 2's target of 20, so the check moves the player on to
                // level 3.
                GameLevelActions.CheckLevelComplete(player);
                Assert.Equal(3, player.Level.LevelNumber);
                PlayGameScreen playing = (PlayGameScreen)GameScreenManager.CurrentScreen;
                Assert.Equal(3, playing.LevelNumber);
                // Completing a level also updates the play screen's level number and restarts its
                // start time.
                Assert.True(DateTime.Now - playing.LevelStartTime < TimeSpan.FromSeconds(1));

                GameSprite exit = new GameSprite("Exit*", TextureStore.GetTexture("Pixel"), 5, 5);
                // The rule is registered per frame. The test then waits for the "Level 3 Complete"
                // text, which names the player's current level, together with a time text
                // beginning "Time: 0:".
                GameRuleManager.AddBeforeUpdateRule(new Rule_CheckLevelComplete(player, exit, new GameObjects.GameRules.Rule_LevelIsComplete(player), true, false));
            });
            driver.StepUntil(() => SpriteBatchActions.ScreenGraphics.OfType<GameText>().Any(text => text.Value == "Level 3 Complete"), 2);
            driver.Do(() => Assert.Contains(SpriteBatchActions.ScreenGraphics.OfType<GameText>(), text => text.Value.StartsWith("Time: 0:")));
        }

        [Fact]
        public void AnEnergyBarsWidthFollowsItsPlayersEnergyAndIsKeptOnTopOfTheWorld()
        {
            driver.Do(() =>
            {
                // The global player list is kept so the finally block can restore it for later
                // tests.
                List<GamePlayer> game = SharedValues.Players;
                GamePlayer player = Player(new Rectangle(0, 0, 10, 10));
                player.EnergyBar = new EnergyBar_Basic(10, 10);
                GamePlayer named = Player(new Rectangle(0, 0, 10, 10));
                named.EnergyBar = new EnergyBar_WithName(10, 50, "Named", Color.White);
                SharedValues.Players = new List<GamePlayer> { player, named };
                try
                {
                    // The width of the "EnergyFront" texture is a full bar. With integer division,
                    // energy 50 gives full / 2 and energy 25 gives full / 4.
                    int full = TextureStore.GetTexture("EnergyFront").Width;
                    player.Energy = 50;
                    Assert.Equal(full / 2, player.EnergyBar.FrontSprite.Position.Width);
                    named.Energy = 25;
                    Assert.Equal(full / 4, named.EnergyBar.FrontSprite.Position.Width);

                    // The backup graphics are emptied first, so the Contains checks see only what
                    // the rule adds.
                    SpriteBatchActionsBackup.ClearScreenGraphics();
                    Run(new Rule_KeepPlayerEnergyOnTop());
                    Assert.Contains(player.EnergyBar.FrontSprite, SpriteBatchActionsBackup.ScreenGraphics);
                    // The rule puts each player's bar sprites, front and back, into the backup
                    // graphics for both bar kinds.
                    Assert.Contains(named.EnergyBar.BackSprite, SpriteBatchActionsBackup.ScreenGraphics);

                    // The interval is one minute and the amount is 10, yet one run adds 10 at
                    // once: 50 becomes 60 and 25 becomes 35.
                    Run(new Rule_AllPlayerEnergyAutoRefil(TimeSpan.FromMinutes(1), 10));
                    Assert.Equal(60, player.Energy);
                    Assert.Equal(35, named.Energy);
                }
                finally
                {
                    SharedValues.Players = game;
                }
            });
        }
    }
}
