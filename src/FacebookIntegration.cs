using System.Collections;
using UnityEngine;

/// <summary>
/// The game's Facebook link, on "FacebookObject": sign-in, and the screen captured as a PNG and
/// posted as a photo. The post's result goes to stats.isShared (1 posted, 2 failed), which the
/// result screen shows.
/// </summary>
public class FacebookIntegration : MonoBehaviour
{
	public void CallFBInit()
	{
		FB.Init(null);
	}

	public void CallFBLogin()
	{
		FB.Login("publish_actions", null);
	}

	public bool CheckIfFacebookLoggedIn()
	{
		return FB.IsLoggedIn;
	}

	public void TakeScreenShotFunction()
	{
		StartCoroutine(TakeScreenShot());
	}

	IEnumerator TakeScreenShot()
	{
		// ReadPixels needs the frame fully rendered.
		yield return new WaitForEndOfFrame();
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		GameStatistics stats = GameStatistics.GetInstance("FacebookIntegration");
		FB.UploadPhoto(bytes, "Score " + stats.endingScore, (bool success) => {
			stats.isShared = success ? 1 : 2;
		});
	}
}
