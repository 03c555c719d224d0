using System;

namespace GooglePlayGames
{
	/// <summary>
	/// Current version of this plugin. Used for logging and integration purposes.
	/// </summary>
	public class PluginVersion
	{
		/// <summary>
		/// Version number for this release as an integer. This number will
		/// change with each released build. (This number is generate from the
		/// version string).
		/// </summary>
		public const int VersionInt = 2306;

		/// <summary>
		/// Normal human readable string associated with the plugin version
		/// number.
		/// </summary>
		public const string VersionString = "0.9.02";

		/// <summary>
		/// The minimum version of GMS core supported. This value is checked at runtime.
		/// If the GMS core version is older than this, authentication will fail.
		/// </summary>
		public const long MinGmsCoreVersionCode = 4452000L;


	}
}
