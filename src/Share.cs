/*
 * Builds a plain-text Android ACTION_SEND intent with a fixed subject and body and starts it from
 * Unity's current activity. OpenMoreGames opens a store search URL.
 */
using UnityEngine;

public class share : MonoBehaviour
{
	private string subject = "CALDERIO Games";
	private string body = "https://play.google.com/store/apps/details?id=com.calderio.mangathacards";
		
	public void shareText()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		// UnityPlayer.currentActivity gives the running Activity; these AndroidJava calls work
		// only on an Android device.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}
	public void OpenMoreGames()
	{
		Application.OpenURL("market://search?q=aldelia");
	}
}
