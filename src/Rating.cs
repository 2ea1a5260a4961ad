/*
 * Fetches the same plist-style XML format from serverUrl on Start and stores its CanRate entry in
 * PlayerPrefs under "CanRate". The parser splits the text on opening key, string and integer tags
 * and pairs the n-th key with the n-th value. On a download error nothing is stored, and any
 * earlier CanRate value remains.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class Rating : MonoBehaviour
{
	public string serverUrl;
	WWW www;
	Dictionary<string, string> ratingDictionary = new Dictionary<string, string> ();

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (startRatting (serverUrl));
	}

	IEnumerator startRatting (string url)
	{
		www = new WWW (url);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			ratingDictionary = manipulateXMLString (www.text);
			// Throws KeyNotFoundException if the response has no CanRate key, which stops the
			// coroutine.
			PlayerPrefs.SetString ("CanRate", ratingDictionary ["CanRate"]);
		}
		www.Dispose ();

	
	}


	Dictionary<string, string> manipulateXMLString (string xmlFile)
	{

		List<string> listKey = new List<string> ();
		List<string> listValue = new List<string> ();
		Dictionary<string, string> localDictionary = new Dictionary<string, string> ();

		string[] ArrayString = xmlFile.Split (new string[]{ "<key>", "<string>", "<integer>" }, System.StringSplitOptions.None);
		foreach (string name in ArrayString) {
// Key
			if (name.Contains ("</key>")) {
				listKey.Add (name.Replace ("</key>", string.Empty).Trim ());
			}

			if (name.Contains ("</string>")) {
				if (name.Contains ("</dict>")) {
					// The last value's piece also carries the closing dict tags, so only the text
					// before the first "</" is kept, e.g. "YES</string></dict></plist>" gives
					// "YES".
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
		// A key with a value type other than string or integer adds no value, so later keys pair
		// with the wrong values or indexing runs past listValue.
		for (int i = 0; i < listKey.Count; i++) {
			localDictionary.Add (listKey [i], listValue [i]);
		}

		return localDictionary;

	}



}
