using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using XnaAnimationCreator;
using System;


namespace XnaAnimationCreator
{
    /// <summary>
    /// Ball selection screen: each of two virtual players picks basketball, soccer or volleyball,
    /// and the two picks can never be the same ball.
    /// </summary>
    public class MapMENUSELECTBALL1 : XNAMap
    {
        /// <summary>
        /// BP1 and BP2 hold each player's pick; None means that player has not chosen, or has
        /// backed out.
        /// </summary>
        public BallEnum BP1;
        public BallEnum BP2;
        private bool _signIn;
        /// <summary>
        /// Runs on every load, so coming back to this screen clears both picks and frees both
        /// virtual pads.
        /// </summary>
        public override void OnLoad()
        {
            _signIn = false;
            BP1 = BallEnum.None;
            BP2 = BallEnum.None;
            // ChangeSelBall is used instead of a plain assignment so that the PLAYER placeholder
            // images are shown again.
            ChangeSelBall(BallEnum.None, 1);
            ChangeSelBall(BallEnum.None, 2);
            XNAInput.VP1Asigned = false;
            XNAInput.VP2Asigned = false;
        }
        /// <summary>
        /// Called every frame. A pick is refused when the other player already holds that ball,
        /// which keeps BP1 and BP2 distinct unless both are None.
        /// </summary>
        public void UpdateMenu(GameTime gameTime)
        {
            if (XNAInput.VP1.A)
                if (BP2 != BallEnum.Basket)
                    ChangeSelBall(BallEnum.Basket, 1);
            if (XNAInput.VP1.X)
                if (BP2 != BallEnum.Soccer)
                    ChangeSelBall(BallEnum.Soccer, 1);
            if (XNAInput.VP1.Y)
                if (BP2 != BallEnum.Volley)
                    ChangeSelBall(BallEnum.Volley, 1);
            // Going back to the main menu needs both virtual pads unassigned, so B on any physical
            // pad leaves only while nobody has joined.
            if (!XNAInput.VP1Asigned && !XNAInput.VP2Asigned)
            {
                if (XNAInput.P1.B || XNAInput.P2.B || XNAInput.P3.B || XNAInput.P4.B)
                    Juego.Get.LoadMap("MAINMENU");
            }
            // Player 1 backing out both clears the pick and frees the virtual pad so it can be
            // assigned again.
            if (XNAInput.VP1.B)
            {
                ChangeSelBall(BallEnum.None, 1);
                XNAInput.VP1Asigned = false;
            }
            if (XNAInput.VP2.B)
            {
                ChangeSelBall(BallEnum.None, 2);
                XNAInput.VP2Asigned = false;
            }
            if (XNAInput.VP2.A)
                if (BP1 != BallEnum.Basket)
                    ChangeSelBall(BallEnum.Basket, 2);
            if (XNAInput.VP2.X)
                if (BP1 != BallEnum.Soccer)
                    ChangeSelBall(BallEnum.Soccer, 2);
            if (XNAInput.VP2.Y)
                if (BP1 != BallEnum.Volley)
                    ChangeSelBall(BallEnum.Volley, 2);

            // Only reached once _signIn is set and the Guide overlay has closed.
            if (_signIn && !Guide.IsVisible)
                Juego.Get.LoadMap(Juego.Get.SelectedMap);

            // The start prompt is shown only while at least one player has chosen a ball.
            if (BP1 == BallEnum.None && BP2 == BallEnum.None)
                Element("PRESSSTART").Visible = false;
            else
            {
                Element("PRESSSTART").Visible = true;
                // Only a player who has chosen a ball can start the game; Start from a player with
                // no pick is ignored.
                if ((BP1 != BallEnum.None && XNAInput.VP1.Start) || (BP2 != BallEnum.None && XNAInput.VP2.Start))
                {
                    // The choices are copied to the global game state before the map changes,
                    // because this screen resets them in OnLoad.
                    Juego.Get.Attempt = 1;
                    Juego.Get.BP1 = BP1;
                    Juego.Get.BP2 = BP2;
                    // Two players with a pick each go to two-player mode; a single pick goes to
                    // the selected level.
                    if (BP1 != BallEnum.None && BP2 != BallEnum.None)
                        Juego.Get.LoadMap("2PLAYERMODE");
                    else
                        Juego.Get.LoadMap(Juego.Get.SelectedMap);
                }
            }


        }

        /// <summary>
        /// Shows exactly one of the four images for the player: the placeholder for None, or the
        /// chosen ball, and stores the pick.
        /// </summary>
        private void ChangeSelBall(BallEnum newSelect, int player)
        {
            // Player numbers other than 1 or 2 do nothing.
            if (player == 1)
            {
                if (newSelect == BallEnum.None)
                {
                    Element("PLAYER1").Visible = true;
                    Element("BASKET1").Visible = false;
                    Element("SOCCER1").Visible = false;
                    Element("VOLLEY1").Visible = false;
                }
                if (newSelect == BallEnum.Basket)
                {
                    Element("PLAYER1").Visible = false;
                    Element("BASKET1").Visible = true;
                    Element("SOCCER1").Visible = false;
                    Element("VOLLEY1").Visible = false;
                }
                if (newSelect == BallEnum.Soccer)
                {
                    Element("PLAYER1").Visible = false;
                    Element("BASKET1").Visible = false;
                    Element("SOCCER1").Visible = true;
                    Element("VOLLEY1").Visible = false;
                }
                if (newSelect == BallEnum.Volley)
                {
                    Element("PLAYER1").Visible = false;
                    Element("BASKET1").Visible = false;
                    Element("SOCCER1").Visible = false;
                    Element("VOLLEY1").Visible = true;
                }

                BP1 = newSelect;
            }
            if (player == 2)
            {
                if (newSelect == BallEnum.None)
                {
                    Element("PLAYER2").Visible = true;
                    Element("BASKET2").Visible = false;
                    Element("SOCCER2").Visible = false;
                    Element("VOLLEY2").Visible = false;
                }
                if (newSelect == BallEnum.Basket)
                {
                    Element("PLAYER2").Visible = false;
                    Element("BASKET2").Visible = true;
                    Element("SOCCER2").Visible = false;
                    Element("VOLLEY2").Visible = false;
                }
                if (newSelect == BallEnum.Soccer)
                {
                    Element("PLAYER2").Visible = false;
                    Element("BASKET2").Visible = false;
                    Element("SOCCER2").Visible = true;
                    Element("VOLLEY2").Visible = false;
                }
                if (newSelect == BallEnum.Volley)
                {
                    Element("PLAYER2").Visible = false;
                    Element("BASKET2").Visible = false;
                    Element("SOCCER2").Visible = false;
                    Element("VOLLEY2").Visible = true;
                }

                BP2 = newSelect;
            }
        }
        /// <summary>
        /// Map data is loaded in the constructor, before OnLoad resets the picks and element
        /// visibility.
        /// </summary>
        public MapMENUSELECTBALL1(Game game)
            : base(game, "Imagenes\\")
        {
            OpenMap("Maps\\MENUSELECTBALL1.jpcMap");
            ModoDeFisica = ModoDeFisicaEnum.Scum;
        }
        public override Character GetCharacterPrincipal() { return null; }

        //
        // OnStartMap
        //
        public override void OnStartMap()
        {
            // Errors are shown through DisplayError rather than thrown, so a failure does not stop
            // the game loop.
            try
            {

                Scroll = new Point(0, 0);

            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }


        public override void OnMessage(object sender, string msg, double[] numParams, string[] strParams)
        {
            msg = msg.ToUpper().Trim();


        }
        public override void OnEachFrame(GameTime gameTime)
        {

            // An exception during menu handling is shown each frame it happens instead of ending
            // the game.
            try
            {

                UpdateMenu(gameTime);

            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }

        }
        //
        // On Dialog command
        //


        public override void OnDialogCommand(string dialogFrom, string cmd)
        {

        }
        //
        // On clock
        //
        public override void OnClock(Clock clock) { }
        //
        // FlagCollision
        // this methods is called when the player colides with a flag.
        // player: The player object
        // flag: The flag
        //
        public override void FlagCollision(MapaFlag flag, Character Chr)
        {
            // Flag names are trimmed and upper-cased before being compared with TOPLEFT and
            // BOTTOMLEFT.
            string fn = flag.FlagName.Trim().ToUpper();

            try
            {

                if (fn == "TOPLEFT")
                {





                }
                if (fn == "BOTTOMLEFT")
                {

                }


            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }

        }


        //
        // FlagTalk
        // this method is called when the player uses the talk key near a flag.
        // player: The player object
        // flag: The flag
        // time= Time pressed has been pressed
        //
        public override void FlagOnTalk(MapaFlag flag, Character Chr, int time)
        {
            string fn = flag.FlagName.Trim().ToUpper();

            try
            {
                if (fn == "TOPLEFT")
                {


                }
                if (fn == "BOTTOMLEFT")
                {

                }



            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }
        //
        // FlagAction
        // this method is called when the player uses the atack key near a flag.
        // player: The player object
        // flag: The flag
        // time= Time pressed has been pressed
        //
        public override void FlagOnAction(MapaFlag flag, Character Chr, int time)
        {

            string fn = flag.FlagName.Trim().ToUpper();

            try
            {
                if (fn == "TOPLEFT")
                {


                }
                if (fn == "BOTTOMLEFT")
                {

                }



            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }

        //
        // FlagItemUse
        // this method is called when the player uses an item near a flag.
        // player: The player object
        // flag: The flag
        // item: The item used
        // time: Time pressed has been pressed
        //
        public override void FlagOnUseItem(MapaFlag flag, Character Chr, InventoryItem item, int time)
        {
            string fn = flag.FlagName.Trim().ToUpper();

            try
            {
                if (fn == "TOPLEFT")
                {


                }
                if (fn == "BOTTOMLEFT")
                {

                }



            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }

        //
        // FlagLook
        // this method is called when the player uses the look key near a flag.
        // player: The player object
        // Flag: The flag
        // time: Time pressed has been pressed
        //
        public override void FlagOnLook(MapaFlag flag, Character Chr, int time)
        {

            string fn = flag.FlagName.Trim().ToUpper();

            try
            {
                if (fn == "TOPLEFT")
                {


                }
                if (fn == "BOTTOMLEFT")
                {

                }



            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }

        //
        // ElementTalk
        // this method is called when the player uses the talk key near an element.
        // Element: The element
        // player: The player object
        // time: Time pressed has been pressed
        //
        public override void ElementOnTalk(MapElement ele, Character Chr, int time)
        {
            try
            {

                if (ele.Nombre == "PLAYER1")
                {

                }
                if (ele.Nombre == "PLAYER2")
                {

                }
                if (ele.Nombre == "PRESSSTART")
                {

                }
                if (ele.Nombre == "BASKET1")
                {

                }
                if (ele.Nombre == "VOLLEY1")
                {

                }
                if (ele.Nombre == "SOCCER1")
                {

                }
                if (ele.Nombre == "SOCCER2")
                {

                }
                if (ele.Nombre == "VOLLEY2")
                {

                }
                if (ele.Nombre == "BASKET2")
                {

                }
            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }
        //
        // ElementAction
        // this method is called when the player uses the atack key near an element.
        // Element: The element
        // player: The player object
        // time: Time pressed has been pressed
        //
        public override void ElementOnAction(MapElement ele, Character Chr, int time)
        {
            try
            {

                if (ele.Nombre == "PLAYER1")
                {

                }
                if (ele.Nombre == "PLAYER2")
                {

                }
                if (ele.Nombre == "PRESSSTART")
                {

                }
                if (ele.Nombre == "BASKET1")
                {

                }
                if (ele.Nombre == "VOLLEY1")
                {

                }
                if (ele.Nombre == "SOCCER1")
                {

                }
                if (ele.Nombre == "SOCCER2")
                {

                }
                if (ele.Nombre == "VOLLEY2")
                {

                }
                if (ele.Nombre == "BASKET2")
                {

                }

            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }
        //
        // ElementLook
        // this method is called when the player uses the look key near an element.
        // Element: The element
        // player: The player object
        // time: Time pressed has been pressed
        //
        public override void ElementOnLook(MapElement ele, Character Chr, int time)
        {
            try
            {
                if (ele.Nombre == "PLAYER1")
                {

                }
                if (ele.Nombre == "PLAYER2")
                {

                }
                if (ele.Nombre == "PRESSSTART")
                {

                }
                if (ele.Nombre == "BASKET1")
                {

                }
                if (ele.Nombre == "VOLLEY1")
                {

                }
                if (ele.Nombre == "SOCCER1")
                {

                }
                if (ele.Nombre == "SOCCER2")
                {

                }
                if (ele.Nombre == "VOLLEY2")
                {

                }
                if (ele.Nombre == "BASKET2")
                {

                }

            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }
        //
        // ElementItemUse
        // this method is called when the player uses an item near an element.
        // Element: The element
        // player: The player object
        // item: The item used
        // time: Time pressed has been pressed
        //
        public override void ElementOnUseItem(MapElement ele, Character Chr, InventoryItem item, int time)
        {
            try
            {
                if (ele.Nombre == "PLAYER1")
                {

                }
                if (ele.Nombre == "PLAYER2")
                {

                }
                if (ele.Nombre == "PRESSSTART")
                {

                }
                if (ele.Nombre == "BASKET1")
                {

                }
                if (ele.Nombre == "VOLLEY1")
                {

                }
                if (ele.Nombre == "SOCCER1")
                {

                }
                if (ele.Nombre == "SOCCER2")
                {

                }
                if (ele.Nombre == "VOLLEY2")
                {

                }
                if (ele.Nombre == "BASKET2")
                {

                }

            }
            catch (Exception ex)
            {
                XnaGeneral.DisplayError(ex.Message);
            }
        }
        //
        // CharacterTalk
        // this method is called when the player uses the talk key near a character.
        // me: Character asociated with this script
        // chr: The chracter that is interacting 
        // time: Time pressed has been pressed
        //
        public override void CharacterOnTalk(Character me, Character Chr, int time)
        {


        }
        //
        // CharacterAction
        // this method is called when the player uses the atack key near a character.
        // me: Character asociated with this script
        // chr: The chracter that is interacting 
        // time: Time pressed has been pressed
        //
        public override void CharacterOnAction(Character me, Character Chr, int time)
        {


        }
        //
        // CharacterItemUse
        // this method is called when the player uses an item near a character.
        // me: Character asociated with this script
        // chr: The chracter that is interacting
        // item: The item used
        // time: Time pressed has been pressed
        //
        public override void CharacterOnUseItem(Character me, Character Chr, InventoryItem item, int time)
        {


        }

        //
        // CharacterLook
        // this method is called when the player uses the look key near a character.
        // me: Character asociated with this script
        // chr: The chracter that is interacting
        // time: Time pressed has been pressed
        //
        public override void CharacterOnLook(Character me, Character Chr, int time)
        {


        }

        //
        // Create character
        // this method is called when the mapa loads a new character
        //
        public override Character CrearCharacter(string Clase, string Nombre)
        {
            Character New = null;

            Nombre = Nombre.Trim().ToUpper();

            Character parentCharacter = null;
            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER": New = new ChrSOCCER(ThisGame, this, parentCharacter); New.Nombre = Nombre; break;
                case "VOLLEY": New = new ChrVOLLEY(ThisGame, this, parentCharacter); New.Nombre = Nombre; break;
                case "BASKET": New = new ChrBASKET(ThisGame, this, parentCharacter); New.Nombre = Nombre; break;
            }
            if (New != null)
                AgregarCharacter(New);
            return New;
        }

        public override Character CrearCharacter(string Clase, string Nombre, Character parentCharacter)
        {
            Character New = null;

            Nombre = Nombre.Trim().ToUpper();

            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER": New = new ChrSOCCER(ThisGame, this, parentCharacter); New.Nombre = Nombre; break;
                case "VOLLEY": New = new ChrVOLLEY(ThisGame, this, parentCharacter); New.Nombre = Nombre; break;
                case "BASKET": New = new ChrBASKET(ThisGame, this, parentCharacter); New.Nombre = Nombre; break;
            }
            if (New != null)
                AgregarCharacter(New);
            return New;
        }

        public override Character CrearCharacter(string Clase)
        {
            Character New = null;
            string NameNumber = Clase.Trim().ToUpper() + "_";
            int i = 1;

            Character parentCharacter = null;
            while (Characters.ContainsKey(NameNumber + i))
                i++;
            NameNumber = NameNumber + i;

            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER": New = new ChrSOCCER(ThisGame, this, parentCharacter); New.Nombre = NameNumber; break;
                case "VOLLEY": New = new ChrVOLLEY(ThisGame, this, parentCharacter); New.Nombre = NameNumber; break;
                case "BASKET": New = new ChrBASKET(ThisGame, this, parentCharacter); New.Nombre = NameNumber; break;
            }
            if (New != null)
                AgregarCharacter(New);
            return New;
        }

        /// <summary>
        /// Sets ParentCharacter again after construction, on top of passing the parent to the
        /// constructor.
        /// </summary>
        public override Character CrearCharacter(string Clase, Character parentCharacter)
        {
            Character New = null;
            string NameNumber = Clase.Trim().ToUpper() + "_";
            int i = 1;
            while (Characters.ContainsKey(NameNumber + i))
                i++;
            NameNumber = NameNumber + i;

            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER": New = new ChrSOCCER(ThisGame, this, parentCharacter); New.Nombre = NameNumber; break;
                case "VOLLEY": New = new ChrVOLLEY(ThisGame, this, parentCharacter); New.Nombre = NameNumber; break;
                case "BASKET": New = new ChrBASKET(ThisGame, this, parentCharacter); New.Nombre = NameNumber; break;
            }
            if (New != null)
                New.ParentCharacter = parentCharacter;
            if (New != null)
                AgregarCharacter(New);

            return New;
        }

    }
}
