/*
 * Medals room map: each time it is entered, each of the four medal elements is shown only if that
 * medal is owned, and the view starts unscrolled. A fresh B press on pad one or two returns to the
 * main menu.
 */
using Microsoft.Xna.Framework;

namespace XnaAnimationCreator
{
    /// <summary>
    /// Shows the medals owned, one element each; B goes back to the main menu.
    /// </summary>
    public class MapMEDALSROOM : XNAMap
    {
        public MapMEDALSROOM(Game game)
            : base(game, "Imagenes\\")
        {
            OpenMap("Maps\\MEDALSROOM.jpcMap");
            ModoDeFisica = ModoDeFisicaEnum.Scum;
        }

        public override void OnLoad()
        {
            Element("MEDAL3S1").Visible = Medals.Medal3S1;
            Element("MEDAL3S2").Visible = Medals.Medal3S2;
            Element("MEDAL3G1").Visible = Medals.Medal3G1;
            Element("MEDAL3G2").Visible = Medals.Medal3G2;
        }

        public override void OnStartMap() { Scroll = new Point(0, 0); }

        public override void OnEachFrame(GameTime gameTime)
        {
            // These are the physical pads, so the keyboard's X or G key also goes back before any
            // virtual pad is assigned.
            if (XNAInput.P1.B || XNAInput.P2.B)
                Juego.Get.LoadMap("MAINMENU");
        }
    }
}
