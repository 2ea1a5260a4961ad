using UnityEngine;

public class CheckRating : MonoBehaviour
{
	

	public GameObject incentiveRating;
	// Use this for initialization
	void Start ()
	{

		Debug.Log ("Value : " + PlayerPrefs.GetString ("CanshowCustomPopup"));

		// Only the exact text "YES" shows the popup; an absent key fails, so it stays hidden until
		// a server reply has been stored.
		if (PlayerPrefs.GetString ("CanshowCustomPopup") == "YES") {
			incentiveRating.SetActive (true);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
