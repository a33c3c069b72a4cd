/*
 * Tests play on the long-run level frame by frame through the GameTest helpers: rolling, scrolling
 * and floor colouring, jumping, springs, deaths at walls and below the BOTTOM flag with the
 * restart at INICIO, score maxima and averages across attempts, and CrearCharacter's naming and
 * type rules. Level is the map's first tile layer, and tile columns are turned into map units
 * through its TileSize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XnaAnimationCreator;

namespace BallGame.Tests
{
    public class RunTests : GameTest
    {
        public RunTests(GameFixture fixture) : base(fixture) { }

        private TileGrid Level { get { return Map.Layers[0]; } }

        private int TileSize { get { return Level.TileSize; } }

        [Fact]
        public void BallRollsRightAndColoursTheFloor()
        {
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            int start = ball.PositionX;
            // A tile is set to layer 1 by hand and refreshed, so that rolling over it can be seen
            // switching it to layer 2 and to its second-layer sprite.
            TileGrid.Tile ahead = Level.TileMap[10, 12];
            ahead.SelectedLayer = 1;
            ahead.Update();
            Frames(60);
            Assert.True(ball.PositionX > start + 300);
            // Once the ball has moved far enough, the view keeps it 300 units from its left edge.
            Assert.Equal(ball.PositionX - 300, Map.Scroll.X);
            Assert.Equal(2, ahead.SelectedLayer);
            Assert.Same(ahead.SpriteLayer2, ahead.Sprite);
        }

        [Fact]
        public void JumpKeyJumpsFromTheFloorOnly()
        {
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            Frames(20);
            int floor = ball.PositionY;
            // Holding A (Z) must lift the ball more than 100 units within 20 frames. Three frames
            // after the top of the jump it must be falling even though the key is still held.
            Hold(Keys.Z);
            Until(() => ball.PositionY < floor - 100, 20);
            Assert.True(ball.DireccionY < 0);
            Until(() => ball.DireccionY >= 0);
            Frames(3);
            Assert.True(ball.DireccionY > 0);
            Release(Keys.Z);
        }

        [Fact]
        public void SpringThrowsTheBallHighAndShowsItsTopUsed()
        {
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            Frames(20);
            TileGrid.Tile spring = Level.TileMap[47, 12];
            Assert.Equal(TileGrid.EnumDureza.SpringUp, spring.Dureza);
            // Starts the ball 60 units before the SpringUp tile in column 47. Within 60 frames it
            // must be thrown above the top of the map (Y below 0), and both the spring and the
            // tile above it switch to layer 2.
            ball.PositionX = spring.AbsolutePosition.X - 60;
            Until(() => ball.PositionY < 0, 60);
            Assert.Equal(2, Level.TileMap[47, 11].SelectedLayer);
            Assert.Equal(2, spring.SelectedLayer);
            // The ball must land past column 57 within 200 frames and be back in the GIRANDO
            // sequence.
            Until(() => ball.PositionX > 57 * TileSize && ball.HittingMap, 200);
            Assert.Equal("GIRANDO", ball.NombreSecuenciaActual);
        }

        [Fact]
        public void WallKillsTheBallAndItStartsAgainAtInicio()
        {
            // Z picks the basket ball here.
            StartRun(Keys.Z);
            Character ball = Map.Char("BASKET_1");
            Frames(20);
            // The ball is placed 80 units before column 38. It must die there while still above
            // the BOTTOM flag, so the death comes from the wall and not from a fall.
            ball.PositionX = 38 * TileSize - 80;
            Until(() => ball.NombreSecuenciaActual == "DIE", 30);
            Assert.True(ball.HittingWall);
            Assert.True(ball.PositionY < Map.Flag("BOTTOM").Position.Y);
            Until(() => Game.Attempt == 2, 100);
            Assert.Equal(Map.Flag("INICIO").Position, ball.Position);
            Assert.Equal("GIRANDO", ball.NombreSecuenciaActual);
            Assert.True(ball.Active);
        }

        [Fact]
        public void FallBelowBottomKillsAndScoresCount()
        {
            StartRun(Keys.C);
            Character ball = Map.Char("SOCCER_1");
            int first = 0;
            // The score read on the last frame before the attempt number rises is the first
            // attempt's final score.
            while (Game.Attempt == 1)
            {
                first = Game.ScoreP1;
                Frames(1);
            }
            Assert.Equal(ball.Position, Map.Flag("INICIO").Position);
            // That score must exceed the distance from INICIO to column 25.
            Assert.True(first > 25 * TileSize - Map.Flag("INICIO").PositionX);
            Assert.Equal(first, Game.MaxScoreP1);
            // With one ended attempt, the average equals its score. After the second it is the
            // truncated mean of both, which matches AvgP1's integer cast.
            Assert.Equal(first, Game.AvgP1());

            Frames(20);
            ball.PositionX = 38 * TileSize - 80;
            int second = 0;
            while (Game.Attempt == 2)
            {
                second = Game.ScoreP1;
                Frames(1);
            }
            Assert.Equal(System.Math.Max(first, second), Game.MaxScoreP1);
            Assert.Equal((first + second) / 2, Game.AvgP1());
        }

        [Fact]
        public void CrearCharacterTakesTheFirstFreeNumberAndOnlyBalls()
        {
            // Runs on the controls menu map; the finally block clears its Characters so the
            // created ones do not stay in that map.
            Game.LoadMap("CONTROLSMENU");
            try
            {
                // Names are trimmed and upper-cased, and a ball without a name gets the first free
                // number of its kind: SOCCER_1, then SOCCER_2.
                Assert.Equal("SOCCER_1", Map.CrearCharacter(" soccer ").Nombre);
                Character parent = Map.CrearCharacter("Volley", " mine");
                Assert.Equal("MINE", parent.Nombre);
                Character child = Map.CrearCharacter("SOCCER", parent);
                Assert.Equal("SOCCER_2", child.Nombre);
                Assert.Same(parent, child.ParentCharacter);
                // An unknown kind such as TENNIS yields null and adds nothing, so four characters
                // remain.
                Assert.IsType<ChrBASKET>(Map.CrearCharacter("BASKET", "B", parent));
                Assert.Null(Map.CrearCharacter("TENNIS"));
                Assert.Equal(4, Map.Characters.Count);
            }
            finally
            {
                Map.Characters.Clear();
            }
        }

        [Fact]
        public void EnergyBarPlaysBillyflame()
        {
            Game.LoadMap("CONTROLSMENU");
            // The energy bar is built by hand with a null third argument and added, then removed
            // by its name at the end.
            ChrENERGYBAR bar = new ChrENERGYBAR(Game, Map, null);
            Map.AgregarCharacter(bar);
            Assert.Equal("BILLYFLAME", bar.NombreSecuenciaActual);
            // The bar must reach key frame 1 within 30 frames, which shows that the sequence
            // advances.
            Until(() => bar.SecuenciaPlayer.CurrentKeyFrameNumber == 1, 30);
            Map.Characters.Remove(bar.Nombre);
        }
    }
}
