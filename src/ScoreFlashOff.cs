/*
 * Forwards the splash animation's event to GamePlay, which hides the coin splash.
 */
using UnityEngine;

public class ScoreFlashOff : MonoBehaviour {
	public GamePlay gameplay;
	public void EventAnimation()
	{
		gameplay.AnimEventCoinsSplash();
	}
}
