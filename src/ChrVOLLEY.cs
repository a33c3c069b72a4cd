namespace XnaAnimationCreator
{
    /// <summary>
    /// A ball that plays like ChrSOCCER, with its own look from Caracteres\VOLLEY.jpchar.
    /// </summary>
    public class ChrVOLLEY : ChrSOCCER
    {
        public ChrVOLLEY(Game1 game, XNAMap mapa, Character parentCharacter)
            : base(game, mapa, parentCharacter, "VOLLEY")
        {
            m_className = "ChrVOLLEY";
        }
    }
}
