/*
 * Checks, through the shared GameDriver, that the framework's text file loader, its single and
 * per-level score loaders and its sound helpers behave as the assertions state. The constructor
 * waits for the game to leave its loading screen and then deletes Lines.txt and Scoreboard.txt
 * from the application's isolated store. xUnit builds a new instance for every test, so each test
 * starts without those two files. The file and score tests call the loaders straight from the test
 * thread. The sound test runs its calls on the game thread through driver.Do and runs frames with
 * StepFor between its two halves.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using GameObjects.GameLoaders;
using GameObjects.GameScores;
using GameObjects.GameScreens;
using GameObjects.GameSounds;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game framework's text and score files in the game's isolated storage, and its sound
    /// </summary>
    [Collection("Game")]
    public class FileAndSoundTests
    {
        /// <summary>
        /// The "Game" collection's single GameDriver, shared by every test class in that
        /// collection; its Do and StepFor run work on the game's own thread.
        /// </summary>
        private readonly GameDriver driver;

        public FileAndSoundTests(GameDriver driver)
        {
            this.driver = driver;
            // Runs up to 20 seconds of frames until the current screen is no longer a
            // LoadingScreen; StepUntil fails the test if the deadline passes first.
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
            foreach (string file in new[] { "Lines.txt", "Scoreboard.txt" })
            {
                // Checked first so that DeleteFile is only reached for a file that exists, as on a
                // first run neither does.
                if (IsolatedStorageFile.GetUserStoreForApplication().FileExists(file))
                {
                    IsolatedStorageFile.GetUserStoreForApplication().DeleteFile(file);
                }
            }
        }

        [Fact]
        public void ATextFileIsWrittenReadBackInEachFormAndKeptUnlessOverwritten()
        {
            // Reading before any file exists is expected to give an empty list rather than throw.
            Assert.Empty(TextFileLoader.ReadTextFileTo_StringList("Lines.txt", false));
            // With true, CreateFile is expected to leave an empty file, which the keyed read then
            // returns as an empty dictionary.
            TextFileLoader.CreateFile("Lines.txt", true);
            Assert.Empty(TextFileLoader.ReadTextFileTo_LineNum_String("Lines.txt", false));
            TextFileLoader.WriteToFile("Lines.txt", new[] { "a,b", "c" });

            // With false, CreateFile must keep the two lines just written, since every read below
            // still sees them.
            TextFileLoader.CreateFile("Lines.txt", false);
            Assert.Equal(new[] { "a,b", "c" }, TextFileLoader.ReadTextFileTo_StringList("Lines.txt", false));
            Assert.Equal(new Dictionary<int, string> { { 0, "a,b" }, { 1, "c" } }, TextFileLoader.ReadTextFileTo_LineNum_String("Lines.txt", false));
            Assert.Equal(new[] { "a", "b" }, TextFileLoader.ReadTextFileTo_LineNum_StringArray("Lines.txt", false)[0]);
            Assert.Equal(new Dictionary<Point, string> { { new Point(0, 0), "a" }, { new Point(1, 0), "b" }, { new Point(0, 1), "c" } },
                TextFileLoader.ReadTextFileTo_Point_StringValue("Lines.txt", false));

            // With true, CreateFile empties the existing file, and that is the difference from the
            // false call above.
            TextFileLoader.CreateFile("Lines.txt", true);
            Assert.Empty(TextFileLoader.ReadTextFileTo_StringList("Lines.txt", false));
        }

        [Fact]
        public void AScoreAndATimeAreSavedAndReadBack()
        {
            // The in-memory best is zeroed after saving, so the assertion can only pass if
            // LoadScoreFromFile reads 42 back from storage; the time loader below repeats this
            // with 75 seconds.
            GameSingleScoreLoader.UpdateScoresFile(42);
            GameSingleScoreLoader.BestLevelScore = 0;
            GameSingleScoreLoader.LoadScoreFromFile();
            Assert.Equal(42, GameSingleScoreLoader.BestLevelScore);

            GameSingleScoreTimeLoader.UpdateScoresFile(TimeSpan.FromSeconds(75));
            GameSingleScoreTimeLoader.BestLevelScore = TimeSpan.Zero;
            GameSingleScoreTimeLoader.LoadScoresFromFile();
            Assert.Equal(TimeSpan.FromSeconds(75), GameSingleScoreTimeLoader.BestLevelScore);
        }

        [Fact]
        public void EachLevelKeepsItsOwnScoreAndTimeWhicheverLevelsHaveOne()
        {
            // BestLevelScores is static and outlives earlier tests, so it is emptied before saving
            // and again before loading; the assertion then sees only what the file gave back.
            GameScoresLoader.BestLevelScores.Clear();
            GameScoresLoader.UpdateScoresFile(3, 70);
            GameScoresLoader.BestLevelScores.Clear();
            GameScoresLoader.LoadScoresFromFile();
            Assert.Equal(new Dictionary<int, int> { { 3, 70 } }, GameScoresLoader.BestLevelScores);
            // Saving level 1 after level 3 must keep level 3, so the reload is expected to hold
            // both, {1: 20, 3: 70}.
            GameScoresLoader.UpdateScoresFile(1, 20);
            GameScoresLoader.BestLevelScores.Clear();
            GameScoresLoader.LoadScoresFromFile();
            Assert.Equal(new Dictionary<int, int> { { 1, 20 }, { 3, 70 } }, GameScoresLoader.BestLevelScores);

            // The time loader follows the same clear, save, clear, load sequence with its own
            // static dictionary of TimeSpans.
            GameScoreTimesLoader.BestLevelScores.Clear();
            GameScoreTimesLoader.UpdateScoresFile(2, TimeSpan.FromSeconds(30));
            GameScoreTimesLoader.BestLevelScores.Clear();
            GameScoreTimesLoader.LoadScoresFromFile();
            Assert.Equal(new Dictionary<int, TimeSpan> { { 2, TimeSpan.FromSeconds(30) } }, GameScoreTimesLoader.BestLevelScores);
        }

        [Fact]
        public void ASoundEffectPlaysUnlessAskedToWaitAndASongStartsRepeatsAndStops()
        {
            driver.Do(() =>
            {
                GameSound.PlaySound("TestSound");
                Assert.True(GameSound.IsSoundEffectPlaying("TestSound"));
                Assert.True(GameSound.IsAnySoundEffectPlaying());
                // The test treats an unchanged entry as proof that neither of the next two calls
                // replayed the effect, and the 20 ms sleep makes any fresh entry differ.
                DateTime ends = GameSound.soundEffectsStops["TestSound"];
                System.Threading.Thread.Sleep(20);
                GameSound.PlaySound("TestSound", true, false);
                GameSound.PlaySound("TestSound", false, true);
                Assert.Equal(ends, GameSound.soundEffectsStops["TestSound"]);
            });
            // The second block expects no effect to be playing after these 0.3 seconds of frames,
            // so TestSound has to be shorter than that.
            driver.StepFor(0.3);
            driver.Do(() =>
            {
                Assert.False(GameSound.IsAnySoundEffectPlaying());
                // Once nothing is playing, the call with both flags true starts TestSound.
                GameSound.PlaySound("TestSound", true, true);
                Assert.True(GameSound.IsSoundEffectPlaying("TestSound"));

                // State and IsRepeating on the XNA MediaPlayer show directly whether the song
                // started, whether it loops, and that StopSong stopped it.
                GameSound.StopAllSoundAndPlaySong("TestSong");
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Assert.False(MediaPlayer.IsRepeating);
                GameSound.StopAllSoundAndPlaySongRepeat("TestSong");
                Assert.True(MediaPlayer.IsRepeating);
                GameSound.StopSong();
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            });
        }
    }
}
