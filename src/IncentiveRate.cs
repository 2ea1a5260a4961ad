using UnityEngine;

public class IncentiveRate : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Adds 1000 to the coins GameData keeps: 250 becomes 1250.
	/// </summary>
	public void Clicked(){

		Application.OpenURL ("https://itunes.apple.com/app/idYOUR_APP_ID");
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+1000);
		PlayerPrefs.Save ();
		// Both values are saved before the button hides.
		gameObject.SetActive (false);
	}
}
