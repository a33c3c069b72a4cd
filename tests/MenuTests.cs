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
            Press(Keys.C);
            Assert.IsType<MapCONTROLSMENU>(Map);
            Press(Keys.X);
            Assert.IsType<MapMAINMENU>(Map);
        }
    }
}
