// Stand-in for Microsoft.Xna.Framework.GamerServices, the Xbox sign-in and marketplace service,
// which cannot be had here. Nobody is ever signed in, the marketplace sells nothing and the game
// always runs as the unpaid trial: only a test's own call sets IsTrialMode.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; set; } = true;

        public static bool IsVisible { get { return false; } }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace not available: nothing bought, the game stays in trial mode.");
        }
    }

    public class SignedInGamer
    {
        public string Gamertag;
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
