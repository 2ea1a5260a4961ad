/*
 * Destroys its game object once FadeCompleted is invoked on it.
 */
using UnityEngine;

public class DestroyOnFadeCompletion: MonoBehaviour 
{
	void FadeCompleted()
	{
		Destroy(gameObject);
	}
}
