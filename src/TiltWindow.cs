/*
 * Tilts this object toward the mouse for a parallax effect, relative to its starting local
 * rotation.
 */
using UnityEngine;

// Attach this script to any element for a simple parallax effect
public class TiltWindow : MonoBehaviour
{
  public Vector2 range = new Vector2(5f, 3f);

  Transform mTrans;
  Quaternion mStart;
  Vector2 mRot = Vector2.zero;

  void Start()
  {
    mTrans = transform;
    mStart = mTrans.localRotation;
  }

  void Update()
  {
    Vector3 mPos = Input.mousePosition;

    float halfWidth = Screen.width * 0.5f;
    float halfHeight = Screen.height * 0.5f;
    	// The offset from screen centre is scaled to the range -1 to 1 and eased toward at rate 5
    	// per second; at the right edge the target yaw is range.x, which is 5 degrees by default.
    	float x = Mathf.Clamp((mPos.x - halfWidth) / halfWidth, -1f, 1f);
	float y = Mathf.Clamp((mPos.y - halfHeight) / halfHeight, -1f, 1f);
    mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

    mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
  }
}
