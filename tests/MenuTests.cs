/*
 * Checks the menus with keyboard keys for pads one and two: the main menu's routes to the
 * controls, ball selection and the medals room, how each player joins, picks a distinct ball and
 * backs out, and how one pick or two picks lead to the long run, with or without the two-player
 * mode screen.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using XnaAnimationCreator;

namespace BallGame.Tests
{
    public class MenuTests : GameTest
    {
        public MenuTests(GameFixture fixture) : base(fixture) { }

        [Fact]
        public void MainMenuOpensTheControlsAndBReturns()
        {
            // C is pad one's X button, which opens the controls; the X key is B, which returns.
            Press(Keys.C);
            Assert.IsType<MapCONTROLSMENU>(Map);
            Press(Keys.X);
            Assert.IsType<MapMAINMENU>(Map);
        }

        [Fact]
        public void PlayersPickDistinctBallsAndBackOut()
        {
            // The first Z, the A button, opens ball selection; the second shows pad one's basket
            // ball in place of the PLAYER1 prompt.
            Press(Keys.Z);
            MapMENUSELECTBALL1 select = Assert.IsType<MapMENUSELECTBALL1>(Map);
            Press(Keys.Z);
            Assert.True(select.Element("BASKET1").Visible);
            Assert.False(select.Element("PLAYER1").Visible);
            // C (X) picks soccer and V (Y) picks volley; each pick hides the previous ball's
            // element.
            Press(Keys.C);
            Assert.Equal(BallEnum.Soccer, select.BP1);
            Assert.True(select.Element("SOCCER1").Visible && !select.Element("BASKET1").Visible);
            Press(Keys.V);
            Assert.True(select.Element("VOLLEY1").Visible && !select.Element("SOCCER1").Visible);
            Assert.True(select.Element("PRESSSTART").Visible);

            // T is pad two's Y button: it binds pad two to VP2 but picks no ball, and F, its A
            // button, then picks basket.
            Press(Keys.T);
            Assert.True(XNAInput.VP2Asigned);
            Assert.Equal(BallEnum.None, select.BP2);
            Press(Keys.F);
            Assert.Equal(BallEnum.Basket, select.BP2);
            Assert.True(select.Element("BASKET2").Visible);

            // Each B press backs out one step: pad one's X clears its ball and frees VP1, pad
            // two's G frees VP2, and a further X leaves for the main menu.
            Press(Keys.X);
            Assert.Equal(BallEnum.None, select.BP1);
            Assert.True(select.Element("PLAYER1").Visible);
            Assert.False(XNAInput.VP1Asigned);
            Press(Keys.G);
            Assert.False(XNAInput.VP2Asigned);
            Assert.Same(select, Map);
            Press(Keys.X);
            Assert.IsType<MapMAINMENU>(Map);
        }

        [Fact]
        public void StartWithOnePickRunsThatBall()
        {
            // Volley must be the only active ball, with attempt 1 running and no ball for player
            // two.
            StartRun(Keys.V);
            Assert.Equal(BallEnum.Volley, Game.BP1);
            Assert.Equal(BallEnum.None, Game.BP2);
            Assert.True(Map.Char("VOLLEY_1").Active);
            Assert.False(Map.Char("SOCCER_1").Active || Map.Char("BASKET_1").Active);
            Assert.Equal(1, Game.Attempt);
        }

        [Fact]
        public void TwoPicksChooseTheModeFirst()
        {
            // Two picks followed by Start lead to the mode screen, where Z (A) chooses cooperative
            // and C (X) chooses versus.
            Press(Keys.Z, Keys.C, Keys.F, Keys.Enter);
            Assert.IsType<Map2PLAYERMODE>(Map);
            Press(Keys.Z);
            Assert.IsType<MapLONGRUN>(Map);
            Assert.True(Game.ModoCooperativo);
            Assert.True(Map.Char("SOCCER_1").Active && Map.Char("BASKET_1").Active);

            // Calls LoadMap directly to begin the second round from the main menu.
            Game.LoadMap("MAINMENU");
            Press(Keys.Z, Keys.C, Keys.F, Keys.Enter, Keys.C);
            Assert.IsType<MapLONGRUN>(Map);
            Assert.False(Game.ModoCooperativo);
        }

        [Fact]
        public void MedalRoomShowsTheMedalsOwned()
        {
            // Only Medal3G1 is set; the room reads the flags when V opens it, so exactly that
            // medal is shown.
            Medals.Medal3G1 = true;
            Medals.Medal3S1 = Medals.Medal3S2 = Medals.Medal3G2 = false;
            Press(Keys.V);
            Assert.IsType<MapMEDALSROOM>(Map);
            Assert.True(Map.Element("MEDAL3G1").Visible);
            Assert.False(Map.Element("MEDAL3S1").Visible);
            Press(Keys.X);
            Assert.IsType<MapMAINMENU>(Map);
        }
    }
}
