using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	/// <summary>
	/// Central class to produce PlayGamesClient instances.
	/// </summary>
	internal class PlayGamesClientFactory
    {
		/// <summary>
		/// Gets the platform play games client.
		/// </summary>
		/// <returns>The platform play games client.</returns>
		internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
			// The editor gets a DummyClient; every other runtime gets the Android client.
			if (UnityEngine.Application.isEditor)
				return new DummyClient();
			return new GooglePlayGames.Android.AndroidClient();
        }
    }
}
