using Microsoft.Xna.Framework;

namespace XnaAnimationCreator
{
    /// <summary>
    /// Two players choose how to play: A together (co-operative), X against each other; B goes
    /// back to the ball selection.
    /// </summary>
    public class Map2PLAYERMODE : XNAMap
    {
        public Map2PLAYERMODE(Game game)
            : base(game, "Imagenes\\")
        {
            OpenMap("Maps\\2PLAYERMODE.jpcMap");
            ModoDeFisica = ModoDeFisicaEnum.Scum;
        }

        public override void OnStartMap() { Scroll = new Point(0, 0); }

        public override void OnEachFrame(GameTime gameTime)
        {
            if (XNAInput.VP1.A || XNAInput.VP2.A || XNAInput.VP1.X || XNAInput.VP2.X)
            {
                Juego.Get.ModoCooperativo = XNAInput.VP1.A || XNAInput.VP2.A;
                Juego.Get.LoadMap(Juego.Get.SelectedMap);
            }
            else if (XNAInput.VP1.B || XNAInput.VP2.B)
                Juego.Get.LoadMap("MENUSELECTBALL1");
        }
    }
}
