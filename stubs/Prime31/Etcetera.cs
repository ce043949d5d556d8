// Stand-in for the Prime31 Android plug-ins (EtceteraAndroid, EtceteraAndroidManager, FacebookAndroid, Facebook,
// Prime31.Utils): toasts and dialogs print their text; Facebook's sign-in is not rebuilt, the session is valid
// once a login was asked for, and posted images go into the Outbox folder.
using System;
using System.IO;
using UnityEngine;

public static class EtceteraAndroid
{
	public static bool saveImageToGallery(string pathToPhoto, string title)
	{
		string gallery = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Gallery")).FullName;
		File.Copy(pathToPhoto, Path.Combine(gallery, Path.GetFileName(pathToPhoto)), true);
		return true;
	}

	public static void showToast(string text, bool useShortDuration) { Console.WriteLine("toast " + text); }
	public static void showProgressDialog(string title, string message) { Console.WriteLine("progress " + title + ": " + message); }
	public static void hideProgressDialog() { }
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	// The host: a button of an alert dialog was pressed.
	public static void alertButtonClicked(string positiveButton)
	{
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(positiveButton);
	}
}

public static class FacebookAndroid
{
	static bool session;
	public static void init(bool printDebugLog) { }
	public static bool isSessionValid() { return session; }
	public static void loginWithReadPermissions(string[] permissions) { session = true; }
}

public class Facebook
{
	public static Facebook instance { get; } = new Facebook();

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		if (!FacebookAndroid.isSessionValid())
		{
			completionHandler("no Facebook session", null);
			return;
		}
		string outbox = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Outbox")).FullName;
		string path = Path.Combine(outbox, DateTime.Now.ToString("MMdd_HHmmssfff") + ".png");
		File.WriteAllBytes(path, image);
		completionHandler(null, path);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj); }
	}
}
