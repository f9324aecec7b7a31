// Stand-in for the Xbox LIVE Guide and marketplace (Microsoft.Xna.Framework.GamerServices), which
// is in no package these machines can have. It holds only the members MainGame calls. It answers
// unpaid: the game is in trial mode unless a test's own code sets SimulateTrialMode to false.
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
        static bool simulateTrialMode = true;

        /// <summary>
        /// Nothing was bought, so this is true unless SimulateTrialMode has been set to false.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return simulateTrialMode; }
        }

        /// <summary>
        /// MainGame sets this to true from its constructor; only a test may set it to false, and
        /// it must do so after the game is constructed.
        /// </summary>
        public static bool SimulateTrialMode
        {
            get { return simulateTrialMode; }
            set { simulateTrialMode = value; }
        }

        /// <summary>
        /// No Guide overlay is ever shown.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }
    }
}
