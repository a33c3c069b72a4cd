namespace XnaAnimationCreator
{
    /// <summary>
    /// A ball that plays like ChrSOCCER, with its own look from Caracteres\BASKET.jpchar.
    /// </summary>
    public class ChrBASKET : ChrSOCCER
    {
        public ChrBASKET(Game1 game, XNAMap mapa, Character parentCharacter)
            : base(game, mapa, parentCharacter, "BASKET")
        {
            m_className = "ChrBASKET";
        }
    }
}
