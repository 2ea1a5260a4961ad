using UnityEngine;

public static class Utility
{
    /// <summary>
    /// Where the first touch is, or the mouse when nothing touches the screen.
    /// </summary>
    public static Vector3 touchPosition()
    {
        if (Input.touches.Length > 0)
        {
            return Input.touches[0].position;
        }
        return Input.mousePosition;
    }
}
