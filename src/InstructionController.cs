/*
 * Plays the instruction clips in turn, one every 12 s starting 3 s after load, and mutes them
 * while the run is won, lost or paused, or after the partner has died.
 */
using UnityEngine;

public class InstructionController : MonoBehaviour
{
	public AudioClip[] instructionclip;
	public AudioSource source;
	int playclip;
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating ("PlayInstruction", 3f, 12f);
	}

	void PlayInstruction ()
	{
		if (GlobalConstant.isSuccess || GlobalConstant.isGameOver || GlobalConstant.isPause || GlobalConstant.isPartnerDie) {
			return;
		}
		// Wraps back to the first clip after the last: with three clips the order is 0, 1, 2, 0,
		// 1.
		if (playclip <= instructionclip.Length - 1) {
			source.clip = instructionclip [playclip];
			source.Play ();
			playclip++;
		} else {
			playclip = 0;
			source.clip = instructionclip [playclip];
			source.Play ();
			playclip++;
		}
	}
	void Update ()
	{
		if (GlobalConstant.isSuccess || GlobalConstant.isGameOver || GlobalConstant.isPause || GlobalConstant.isPartnerDie) {
			source.volume = 0;
			return;
		}
		source.volume = 1;
	}
}
