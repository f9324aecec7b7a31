// Stand-in for the Xbox LIVE Guide and marketplace (Microsoft.Xna.Framework.GamerServices), which
// is in no package these machines can have. It holds only the members MainGame calls. It answers
// unpaid: the game has not been bought, so it is in trial mode. Only a test, through the internal
// field purchasedByTest, can make it answer bought.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public static class Guide
    {
        internal static bool purchasedByTest = false;

        /// <summary>
        /// True while the game has not been bought, and also when SimulateTrialMode is set.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return !purchasedByTest || SimulateTrialMode; }
        }

        /// <summary>
        /// A developer's switch: true runs even a bought game in trial mode.
        /// </summary>
        public static bool SimulateTrialMode { get; set; }

        /// <summary>
        /// No Guide overlay is ever shown.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }
    }
}
