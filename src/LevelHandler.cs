/*
 * Sets up the chosen level when this object is enabled. Every per-level array is indexed by
 * GlobalConstant.selectedlevel, so each one needs an entry for every level. It places the player
 * and both partners, gives the partners their waypoint group, activates that level's objects and
 * sets the kill and charge targets that GamePlay checks.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour
{
    public GameObject player, partner_1, partner_2, Envirement;
    public Transform[] playerPosition, partner_1_Pos, partner_2_Pos;
    public WaypointGroup[] waypointGrop;
	public GameObject[] levelObjectList;
	public float[] Y_RotaionPlayer;
	public int[] tagetkill,Numc4explosion;
	public Transform FpsMain;
	void OnEnable()
	{
        Envirement.SetActive(true);
        if (GlobalConstant.selectedlevel == 5)
        {
        }
        partner_1.GetComponent<AI>().waypointGroup = waypointGrop[GlobalConstant.selectedlevel];
        partner_2.GetComponent<AI>().waypointGroup = waypointGrop[GlobalConstant.selectedlevel];
        partner_1.transform.position = partner_1_Pos[GlobalConstant.selectedlevel].position;
        partner_2.transform.position = partner_2_Pos[GlobalConstant.selectedlevel].position;
		partner_1.SetActive(true);
		partner_2.SetActive(true);

        GlobalConstant.targetKill = tagetkill[GlobalConstant.selectedlevel];
		GlobalConstant.targetc4exploded = Numc4explosion[GlobalConstant.selectedlevel];
		levelObjectList [GlobalConstant.selectedlevel].SetActive (true);
		FpsMain.transform.rotation =  Quaternion.Euler(0,Y_RotaionPlayer[GlobalConstant.selectedlevel],0);
        player.transform.position = playerPosition[GlobalConstant.selectedlevel].position;
       

    }
    /// <summary>
    /// On levels 0 and 2, once a charge has exploded (GamePlay sets isPartnerAIActive), both
    /// partners stop following the player; the null checks cover partners that have been destroyed.
    /// </summary>
    void Update(){
        if ((GlobalConstant.selectedlevel == 0) || (GlobalConstant.selectedlevel == 2))
        {
            if (GlobalConstant.isPartnerAIActive)
            {
                if (partner_1 != null)
                {
                    partner_1.GetComponent<AI>().followPlayer = false;
                }
                if (partner_2 != null)
                {
                    partner_2.GetComponent<AI>().followPlayer = false;
                }
            }
        }
    }

}
