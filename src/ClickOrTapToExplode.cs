/*
 * Turns a new touch landing on this object's own collider into an "Explode" broadcast to it and
 * its children, then destroys it.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ClickOrTapToExplode : MonoBehaviour {
	void Update () {
		Collider _collider = GetComponent<Collider>();

		foreach(Touch touch in Input.touches){
			if(touch.phase != TouchPhase.Began){ // Not just a touch but a tap
				continue;
			}
			Ray _ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit _hitInfo;
			if(Physics.Raycast(_ray, out _hitInfo)){
				// The nearest hit must be this collider, so another collider in front blocks the
				// tap.
				if(_hitInfo.collider == _collider){
					StartExplosion();
					return;
				}
			}
		}
	}

	void StartExplosion(){
		BroadcastMessage("Explode");
		Destroy(gameObject);
	}
}
