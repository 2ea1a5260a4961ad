/*
 * Downloads a plist-style XML document from mainServerUrl when the object starts and copies
 * selected entries into PlayerPrefs: the CanshowCustomPopup flag plus Game1Url to Game7Url and
 * Image1Url to Image7Url. The cross-promotion components and CheckRating later read these keys.
 * mainServerUrl is static and must be set before Start runs. On a download error nothing is
 * written, and the earlier stored values stay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GetSplashLink : MonoBehaviour
{

	WWW www;
	Dictionary<string, string> linkDictionary = new Dictionary<string, string> ();

	public static string mainServerUrl;
	public static string sameAppCheck;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (GetUrl (mainServerUrl));
	}

	IEnumerator GetUrl (string url)
	{
		www = new WWW (url);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			linkDictionary = manipulateXMLString (www.text);
			PlayerPrefs.SetString ("CanshowCustomPopup", linkDictionary ["CanshowCustomPopup"]);
			for (int index = 1; index <= 7; index++) {
				// A missing key throws KeyNotFoundException and stops the coroutine; keys already
				// written keep their new values.
				PlayerPrefs.SetString ("Game" + index + "Url", linkDictionary ["Game" + index + "Url"]);
				PlayerPrefs.SetString ("Image" + index + "Url", linkDictionary ["Image" + index + "Url"]);

			}
		}
		www.Dispose ();
	}

	Dictionary<string, string> manipulateXMLString (string xmlFile)
	{

		List<string> listKey = new List<string> ();
		List<string> listValue = new List<string> ();
		Dictionary<string, string> localDictionary = new Dictionary<string, string> ();

		// Splitting on opening tags leaves each piece starting with its content and closing tag,
		// e.g. "<key>A</key><string>B</string>" gives "", "A</key>", "B</string>".
		string[] ArrayString = xmlFile.Split (new string[]{ "<key>", "<string>", "<integer>" }, System.StringSplitOptions.None);
		foreach (string name in ArrayString) {
// Key
			if (name.Contains ("</key>")) {
				listKey.Add (name.Replace ("</key>", string.Empty).Trim ());
			}

			if (name.Contains ("</string>")) {
				if (name.Contains ("</dict>")) {
					listValue.Add (name.Substring (0, name.IndexOf ("</")).Trim ());
				} else {
					listValue.Add (name.Replace ("</string>", string.Empty).Trim ());
				}

			} else if (name.Contains ("</integer>")) {
				if (name.Contains ("</dict>")) {
					listValue.Add (name.Substring (0, name.IndexOf ("</")).Trim ());
				} else {
					listValue.Add (name.Replace ("</integer>", string.Empty).Trim ());
				}

			}

		}
		// Keys and values are paired by position, so a duplicate key makes Add throw.
		for (int i = 0; i < listKey.Count; i++) {
			localDictionary.Add (listKey [i], listValue [i]);
		}

		return localDictionary;

	}


	// Update is called once per frame
	void Update ()
	{
	}
}
