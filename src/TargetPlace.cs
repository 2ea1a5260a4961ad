/*
 * Marks a charge point. While the player stands inside and is not arming, it shows the C4 button,
 * sets its id as c4pointId for GamePlay, and clears isC4buttonPress so a new charge can be armed.
 */
using UnityEngine;

public class TargetPlace : MonoBehaviour
{

    public GameObject C4Button;
    public int id = 1;
    // Use this for initialization
    void Start()
    {
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player" && !GlobalConstant.isInC4State)
        {
            C4Button.SetActive(true);
            GlobalConstant.c4pointId = id;
            GlobalConstant.isC4buttonPress = false;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            C4Button.SetActive(false);

        }
    }
}
