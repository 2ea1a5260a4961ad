/*
 * Shows one cross-promotion icon whose image and link URLs come from the Game and Image keys
 * GetSplashLink stores. It hides itself unless CanshowCustomPopup is "YES" and RemoveAds is 0. A
 * static count of Awake calls makes each instance alternate between itemNumber and itemNumber+3,
 * e.g. item 2 shows slot 2 when the count is odd and slot 5 when it is even. If a slot links to
 * this app's own appId, slot 7 is shown and opened instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MoreGamesForEnd : MonoBehaviour

{

	public int itemNumber;
	int alternateItemNumber;
	int originalItemNumber;
	public static int awakeCount = 0;
	Image render;

	bool same;
	WWW www;

	Dictionary<string, string> linkDictionary = new Dictionary<string, string> ();
	// Use this for initialization


	void Awake ()
	{
		if (PlayerPrefs.GetString ("CanshowCustomPopup") != "YES" || PlayerPrefs.GetInt ("RemoveAds") != 0) {
			gameObject.SetActive (false);
		}
		this.originalItemNumber = this.itemNumber;
		this.alternateItemNumber = this.itemNumber + 3;
		// Still increments when Awake has just deactivated the object, because the method carries
		// on after SetActive(false); Start then never runs for that object.
		awakeCount++;

	}

	void Start ()
	{
		// Instances that wake in the same frame read the count after all their Awakes, so they
		// share one parity.
		if (awakeCount % 2 == 0) {
			itemNumber = alternateItemNumber;
		} else {
			itemNumber = originalItemNumber;
		}
		this.render = GetComponent<Image> ();


		ChangeIcon ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void ChangeIcon ()
	{
		same = false;
		if (PlayerPrefs.GetString ("Game" + itemNumber + "Url") == AdsIds.appId) {
			same = true;
		}
	
		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + itemNumber + "Url")));
		} else {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));
		}



	}

	public void ImageClicked ()
	{
		if (!same) {
			Application.OpenURL (PlayerPrefs.GetString ("Game" + itemNumber + "Url"));
		} else {

			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}

	//	Image Downlaod

	IEnumerator downloadImg (string url)
	{
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;

		www.LoadImageIntoTexture (texture);
		www.Dispose ();

		Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;


	}









}
