// A plain stand-in for XNA's GamerServices (Xbox LIVE sign-in, the Guide overlay, trial mode and
// the Marketplace), which no package serves. It holds only the members the game calls. It answers
// as an unpaid copy with nobody signed in: IsTrialMode is true, the indexer gives null, the Guide
// is never visible and ShowMarketplace sells nothing. Only a test's own call may turn trial mode
// off or sign a player in.
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;

[assembly: InternalsVisibleTo("Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }

        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// There is no store to open, so nothing is sold.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; internal set; }
    }

    public class SignedInGamer
    {
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
            internal set { gamers[(int)index] = value; }
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
