using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XnaAnimationCreator;
using System;

namespace XnaAnimationCreator
{
/// <summary>
/// Menu map that only waits for a back press; it creates no main character and handles no flags,
/// elements or characters.
/// </summary>
public class MapCONTROLSMENU : XNAMap
{
    /// <summary>
    /// Polled once per frame from OnEachFrame; either player's B button returns to the main menu.
    /// </summary>
    public void UpdateMenu(GameTime gameTime)
    {

        if (XNAInput.P1.B || XNAInput.P2.B)
            Juego.Get.LoadMap("MAINMENU");



    }

    /// <summary>
    /// The map file is opened in the constructor, before OnStartMap runs, so elements and flags
    /// exist by the time the map starts.
    /// </summary>
    public MapCONTROLSMENU(Game game): base(game, "Imagenes\\")
    {
        OpenMap("Maps\\CONTROLSMENU.jpcMap");
        ModoDeFisica = ModoDeFisicaEnum.Scum;
    }
    /// <summary>
    /// Returning null means this map has no player-controlled character for the engine to follow.
    /// </summary>
    public override Character GetCharacterPrincipal() { return null; }

    //
    // OnStartMap
    //
    public override void OnStartMap() { Scroll = new Point(0, 0); }


    public override void OnMessage(object sender, string msg, double[] numParams, string[] strParams)
    {
        // Messages are upper-cased and trimmed so a comparison added here can ignore case and
        // padding.
        msg = msg.ToUpper().Trim();
      

    }
    public override void OnEachFrame(GameTime gameTime)
    {

        UpdateMenu(gameTime);
       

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
        // Flag names are normalised the same way as messages; nothing in this map reacts to a flag
        // yet.
        string fn = flag.FlagName.Trim().ToUpper();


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
        {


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
        {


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
        {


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
        {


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
        // Class names other than SOCCER, VOLLEY or BASKET give null and nothing is added to the
        // map.
        Character New = null;

        // The name is stored upper-cased, so later lookups by name must use upper case too.
        Nombre = Nombre.Trim().ToUpper();

        Character parentCharacter = null;
        // Both the class name and the name throw if null, because Trim and ToUpper are called on
        // them directly.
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

    /// <summary>
    /// Same as the two-argument overload, but the given parent is passed to the character's
    /// constructor.
    /// </summary>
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

    /// <summary>
    /// Generates the first free name of the form CLASS_n starting at 1, for example SOCCER_1, then
    /// SOCCER_2 if SOCCER_1 exists.
    /// </summary>
    public override Character CrearCharacter(string Clase)
    {
        Character New = null;
        string NameNumber = Clase.Trim().ToUpper() + "_";
        int i = 1;

        Character parentCharacter = null;
        // Only names in Characters count as taken, so a name freed by a removal is handed out
        // again.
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
    /// Like the one-argument overload, but the parent is given to the constructor and also set on
    /// ParentCharacter afterwards.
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
