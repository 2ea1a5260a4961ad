/*
 * Shows a draggable cross-promotion icon that cycles through slots 1 to 6 of the Game and Image
 * URLs in PlayerPrefs. The icon changes every 15 seconds and on each enable. It hides itself
 * unless CanshowCustomPopup is "YES" and RemoveAds is 0, and swaps in slot 7 when a slot points at
 * this app's own appId. currentIcon is static, so every instance and later scene continues the
 * same rotation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MoreGamesForMenu : MonoBehaviour
{
	float timer;

	static int currentIcon = 0;
	Image render;

	bool same;

float	changeIconTimer=15;

	WWW www;

	Dictionary<string, string> linkDictionary = new Dictionary<string, string> ();
	// Use this for initialization


	void Awake ()
		{
		if (PlayerPrefs.GetString ("CanshowCustomPopup") != "YES" || PlayerPrefs.GetInt ("RemoveAds") != 0) {
			gameObject.SetActive (false);
		}
		
	}


	void OnEnable ()
	{
		this.render = GetComponent<Image> ();
		ChangeIcon ();

	}
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		// The timer resets to 0 rather than subtracting 15, so time past the threshold is dropped.
		if (timer >= changeIconTimer) {
			
			timer = 0;
			ChangeIcon ();

		}
		

	}

	public void Drag ()
	{	
		transform.position = Utility.touchPosition ();
	}





	public void Cross ()
	{
		gameObject.SetActive (false);
	}

	void ChangeIcon ()

	{
		same = false;
		// Starts from 0 and wraps 6 back to 1, so the first call shows slot 1, and slot 7 is
		// reached only as the same-app substitute.
		if (currentIcon < 6) {
			currentIcon++;
		} else {
			currentIcon = 1;
		}
		if (PlayerPrefs.GetString ("Game" + currentIcon + "Url") == AdsIds.appId) {
			same = true;
			Debug.Log ("Caught Same");
		}
		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + currentIcon + "Url")));
		} else {
			Debug.Log ("Get Image 7");
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));
		}



	}

	public void ImageClicked ()
	{	
		Debug.Log ("Image Clicked");
		// Uses same from the last ChangeIcon, so the link matches the slot chosen, even if its
		// image is still downloading.
		if (!same) {
			Application.OpenURL (PlayerPrefs.GetString ("Game" + currentIcon + "Url"));
		} else {

			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}






	public void BeginDrag ()
	{
		Debug.Log ("Drag Down");
		GetComponent<Button> ().enabled=false;

	}

	public void EndDrag ()
	{	
		Debug.Log ("Drag Up");
		GetComponent<Button> ().enabled=true;
	}
	//	Image Downlaod

	IEnumerator downloadImg (string url)
	{
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;

		www.LoadImageIntoTexture (texture);
		www.Dispose ();
		// The icon being replaced is released, so rotating keeps one texture and sprite.
		if (render.overrideSprite != null) {
			Destroy (render.overrideSprite.texture);
			Destroy (render.overrideSprite);
		}

		Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;


	}


}
