/*
 * Turns a parachuting enemy into a ground enemy when it touches a collider tagged scene: the
 * falling physics and the parachute are removed, and its navigation, AI, damage and attack scripts
 * are switched on.
 */
using UnityEngine;

public class ParachuteController : MonoBehaviour {

    public UnityEngine.AI.NavMeshAgent agent;
    public AI ai;
    public Rigidbody rigidBody;
    public CharacterDamage characterDamage;
    public GameObject parachute;
    public BoxCollider collider;
    public NPCAttack npcAttack;
    public Transform Enemy;
    private void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "scene")
        {
            Destroy(GetComponent<Rigidbody>());
            Destroy(collider);
            Destroy(parachute);
            agent.enabled = true;
            ai.enabled = true;
            characterDamage.enabled = true;
            npcAttack.enabled = true;
            // Unparenting first keeps Enemy alive, since destroying this object also destroys its
            // children.
            Enemy.parent = null;
            Destroy(gameObject);
        }
    }
}
