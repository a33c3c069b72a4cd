/*
 * Two-player and audio checks. In versus mode ball two waits at INICIO before rolling, and a new
 * attempt starts only when both balls are out. In cooperative mode both balls restart together at
 * a shared marker. The level music follows the TEMP flag, the pause and practice, and the
 * vibrator's left motor stops once its time runs out.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XnaAnimationCreator;

namespace BallGame.Tests
{
    public class TwoPlayerTests : GameTest
    {
        public TwoPlayerTests(GameFixture fixture) : base(fixture) { }

        [Fact]
        public void VersusBallTwoWaitsAndANewAttemptNeedsBothOut()
        {
            // C picks soccer for pad one, F joins pad two with basket, and C on the mode screen
            // chooses versus.
            StartRun(Keys.C, Keys.F, Keys.C);
            Character ball1 = Map.Char("SOCCER_1");
            Character ball2 = Map.Char("BASKET_1");
            Assert.Equal(Map.Flag("INICIO").PositionX, ball2.PositionX);
            Assert.Equal("QUIETO", ball2.NombreSecuenciaActual);
            Until(() => ball2.NombreSecuenciaActual == "GIRANDO", 200);
            Assert.True(ball1.PositionX - ball2.PositionX > 300);
            // While both balls are alive, ball one sits 500 units from the view's left edge; once
            // it is out, ball two sits 200 units from that edge.
            Assert.Equal(ball1.PositionX - 500, Map.Scroll.X);

            Until(() => !ball1.Active);
            Frames(1);
            Assert.Equal(ball2.PositionX - 200, Map.Scroll.X);
            // Ball one going out alone does not start a new attempt.
            Assert.Equal(1, Game.Attempt);
            Until(() => Game.Attempt == 2);
            Assert.Equal(Map.Flag("INICIO").Position, ball2.Position);
            Assert.Equal(Game.ScoreP2, Game.MaxScoreP2);
            Assert.Equal(Game.ScoreP2, Game.AvgP2());
        }

        [Fact]
        public void CooperativeRestartsBothAtOnceAndSharesMarkers()
        {
            // Z on the mode screen chooses cooperative; C and R place one marker each for pads one
            // and two, and both players share those markers.
            StartRun(Keys.C, Keys.F, Keys.Z);
            Character ball1 = Map.Char("SOCCER_1");
            Character ball2 = Map.Char("BASKET_1");
            Frames(20);
            Press(Keys.C, Keys.R);
            Assert.Equal(2, Map.Markers.Count);
            Until(() => ball2.NombreSecuenciaActual == "GIRANDO", 200);
            Until(() => Game.Attempt == 2);
            // Both balls restart at the second marker, the last one placed, and ball two waits in
            // QUIETO again.
            Assert.Equal(Map.Markers[1].Punto, ball1.Position);
            Assert.Equal(Map.Markers[1].Punto, ball2.Position);
            Assert.Equal("QUIETO", ball2.NombreSecuenciaActual);
        }

        [Fact]
        public void MusicFollowsTheLevelAndThePause()
        {
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            Assert.Equal(SoundState.Playing, Track("nivel1"));
            Press(Keys.Enter);
            Assert.Equal(SoundState.Paused, Track("nivel1"));
            Press(Keys.Enter);
            Assert.Equal(SoundState.Playing, Track("nivel1"));

            // Passing the TEMP flag stops nivel1 and starts nivel2.
            ball.PositionX = Map.Flag("TEMP").PositionX + 10;
            Frames(1);
            Assert.Equal(SoundState.Stopped, Track("nivel1"));
            Assert.Equal(SoundState.Playing, Track("nivel2"));
            Press(Keys.Enter);
            Assert.Equal(SoundState.Paused, Track("nivel2"));
            // SoundManager still counts the paused track as playing. Choosing practice with C from
            // the pause menu starts practica and ends nivel2.
            Assert.True(SoundManager.Instance.IsPlaying("nivel2"));
            Press(Keys.Enter, Keys.C);
            Assert.Equal(SoundState.Playing, Track("practica"));
            Assert.False(SoundManager.Instance.IsPlaying("nivel2"));
        }

        [Fact]
        public void VibrationStopsWhenItsTimeRunsOut()
        {
            // Reads the private static field through reflection. After Left(0.5, 0.05) it must
            // hold 0.5 one frame later and fall back to 0 within 500 frames.
            FieldInfo left = typeof(Vibrator).GetField("_vibrateLeft", BindingFlags.NonPublic | BindingFlags.Static);
            Vibrator.Left(0.5, 0.05);
            Frames(1);
            Assert.Equal(0.5f, left.GetValue(null));
            Until(() => (float)left.GetValue(null) == 0, 500);
        }
    }
}
