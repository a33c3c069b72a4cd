/*
 * Builds the game: after the base loading, the saved medals are read, every map is registered
 * under the name used to switch to it, and the main menu is loaded first. Main runs the game and
 * disposes it on exit.
 */
using Microsoft.Xna.Framework;

namespace XnaAnimationCreator
{
    /// <summary>
    /// This game: its maps, the saved medals, and the main menu to begin with.
    /// </summary>
    public class Game1 : XNAJuego
    {
        protected override void LoadContent()
        {
            // The base call creates the sprite batch that the current map is drawn with.
            base.LoadContent();
            Medals.LoadGame();
            Maps["MAINMENU"] = new MapMAINMENU(this);
            Maps["CONTROLSMENU"] = new MapCONTROLSMENU(this);
            Maps["MENUSELECTBALL1"] = new MapMENUSELECTBALL1(this);
            Maps["2PLAYERMODE"] = new Map2PLAYERMODE(this);
            Maps["LONGRUN"] = new MapLONGRUN(this);
            Maps["MEDALSROOM"] = new MapMEDALSROOM(this);
            LoadMap("MAINMENU");
        }
    }

    public static class Program
    {
        public static void Main()
        {
            using (Game1 game = new Game1())
                game.Run();
        }
    }
}
