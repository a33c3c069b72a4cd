using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace XnaAnimationCreator
{
    /// <summary>
    /// Main menu: A starts the long run, X shows the controls, Y the medal room. A purchase asked
    /// for on another screen is handed to the marketplace here.
    /// </summary>
    public class MapMAINMENU : XNAMap
    {
        public MapMAINMENU(Game game)
            : base(game, "Imagenes\\")
        {
            OpenMap("Maps\\MAINMENU.jpcMap");
            ModoDeFisica = ModoDeFisicaEnum.Scum;
        }

        public override void OnStartMap() { Scroll = new Point(0, 0); }

        public override void OnEachFrame(GameTime gameTime)
        {
            if (Juego.Get.BuyGame)
            {
                Juego.Get.BuyGame = false;
                Guide.ShowMarketplace(Juego.Get.BuyingPlayer);
            }
            if (XNAInput.P1.A || XNAInput.P2.A)
            {
                Juego.Get.SelectedMap = "LONGRUN";
                Juego.Get.LoadMap("MENUSELECTBALL1");
            }
            else if (XNAInput.P1.X || XNAInput.P2.X)
                Juego.Get.LoadMap("CONTROLSMENU");
            else if (XNAInput.P1.Y || XNAInput.P2.Y)
                Juego.Get.LoadMap("MEDALSROOM");
        }
    }
}
