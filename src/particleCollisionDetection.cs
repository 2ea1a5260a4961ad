using UnityEngine;

public class particleCollisionDetection : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The handler is empty, so particle hits on this object do nothing.
    /// </summary>
    void OnParticleCollision()
    {
    }
}
