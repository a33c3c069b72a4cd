/*
 * Drives the long-run level with pad one's keys through the GameTest helpers. It checks practice
 * markers and restart points, the five-marker trial limit and the purchase request, the pause
 * menus for trial and paid games, and the medals awarded at the finish, including that they are
 * saved to and read back from the save file. Tests that rely on Guide.IsTrialMode or on the static
 * medal flags set them themselves.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XnaAnimationCreator;

namespace BallGame.Tests
{
    public class LongrunTests : GameTest
    {
        public LongrunTests(GameFixture fixture) : base(fixture) { }

        [Fact]
        public void MarkersMakePracticeAndTheSelectedOneIsTheRestart()
        {
            // Pad one's keys stand for buttons: Z is A, X is B, C is X, V is Y, Enter is Start,
            // Back is Back and the arrows are the D-pad. Here C picks the soccer ball, and during
            // the run it places a marker.
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            Frames(20);
            Press(Keys.C);
            // The first marker's point is the expected restart point once Left selects that
            // marker.
            Point first = Map.Markers[0].Punto;
            Frames(20);
            Press(Keys.C);
            Assert.Equal(2, Map.Markers.Count);
            Press(Keys.Left);
            Until(() => Game.Attempt == 2);
            Assert.Equal(first, ball.Position);

            // One Back press, held for a frame and then released, clears every marker and starts
            // attempt 3 at the INICIO flag.
            Hold(Keys.Back);
            Frames(1);
            Release(Keys.Back);
            Assert.Empty(Map.Markers);
            Assert.Equal(3, Game.Attempt);
            Assert.Equal(Map.Flag("INICIO").Position, ball.Position);
        }

        [Fact]
        public void TrialStopsAtFiveMarkersAndBuyingGoesToTheMarketplace()
        {
            StartRun(Keys.C);
            Press(Keys.C, Keys.C, Keys.C, Keys.C, Keys.C);
            Assert.Equal(5, Map.Markers.Count);
            // A sixth marker is refused: the count stays at five, the 5FLAGS notice appears and
            // the characters pause until Start closes it.
            Press(Keys.C);
            Assert.Equal(5, Map.Markers.Count);
            Assert.True(Map.Element("5FLAGS").Visible);
            Assert.True(Map.PauseCharacters);
            Press(Keys.Enter);
            Assert.False(Map.Element("5FLAGS").Visible);
            Assert.False(Map.PauseCharacters);

            Press(Keys.C);
            // Holding B, the X key, after another marker press leaves for the main menu with a
            // purchase request from player one. A frame later the request has been cleared and the
            // game is still in trial mode.
            Hold(Keys.X);
            Frames(1);
            Assert.IsType<MapMAINMENU>(Map);
            Assert.True(Game.BuyGame);
            Assert.Equal(PlayerIndex.One, Game.BuyingPlayer);
            Release(Keys.X);
            Frames(1);
            Assert.False(Game.BuyGame);
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void StartPausesWithTheTrialMenu()
        {
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            Press(Keys.Enter);
            Assert.True(Map.Element("MENU_TRIAL").Visible);
            int x = ball.PositionX;
            Frames(10);
            Assert.Equal(x, ball.PositionX);
            Press(Keys.Enter);
            Assert.False(Map.Element("MENU_TRIAL").Visible);
            Frames(2);
            Assert.True(ball.PositionX > x);

            Press(Keys.Enter, Keys.V);
            Assert.IsType<MapMAINMENU>(Map);
        }

        [Fact]
        public void PaidGamePausesWithTheFullMenu()
        {
            // Switches to a paid game for this test only; the finally block restores trial mode.
            Guide.IsTrialMode = false;
            try
            {
                StartRun(Keys.C);
                Press(Keys.Enter);
                Assert.True(Map.Element("MENU").Visible);
                Assert.False(Map.Element("MENU_TRIAL").Visible);
                Press(Keys.X);
                Assert.IsType<MapMAINMENU>(Map);
                Assert.False(Game.BuyGame);
                // Leaving through the full menu pauses the level music rather than stopping it.
                Assert.Equal(SoundState.Paused, Track("nivel1"));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void FinishingUnlocksAMedalThatIsSavedAndShown()
        {
            // Clearing every medal first makes the finish the only thing that can set Medal3G1.
            Medals.Medal3S1 = Medals.Medal3S2 = Medals.Medal3G1 = Medals.Medal3G2 = false;
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            Frames(20);
            // Places the ball 30 units before the FIN flag so that it reaches the finish within 20
            // frames.
            ball.PositionX = Map.Flag("FIN").PositionX - 30;
            Until(() => Map.Element("FINISH").Visible, 20);
            Assert.True(Medals.Medal3G1);
            Assert.True(Map.PauseCharacters);
            Press(Keys.Z);
            Assert.IsType<MapMEDALSROOM>(Map);
            Assert.True(Map.Element("MEDAL3G1").Visible);

            // Clearing the flag in memory and then reloading shows that the award was written to
            // the save file, while Medal3S1 stays unowned.
            Medals.Medal3G1 = false;
            Medals.LoadGame();
            Assert.True(Medals.Medal3G1);
            Assert.False(Medals.Medal3S1);
        }

        [Fact]
        public void FinishingInPracticeGivesThePracticeMedalOnce()
        {
            // The practice medal is already owned, and the marker placed below makes this a
            // practice run; afterwards the first line of the save file must still read True.
            Medals.Medal3S1 = true;
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            Frames(20);
            Press(Keys.C);
            ball.PositionX = Map.Flag("FIN").PositionX - 30;
            Until(() => Map.Element("FINISH_PRACTICE").Visible, 20);
            Press(Keys.Z);
            Assert.IsType<MapMAINMENU>(Map);
            Assert.Equal("True", File.ReadAllLines(XnaGeneral.FullPath("medals.sav"))[0]);
            // Once the run has been left, nivel2 must not be playing.
            Assert.False(SoundManager.Instance.IsPlaying("nivel2"));
        }
    }
}
