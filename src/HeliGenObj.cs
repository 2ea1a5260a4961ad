/*
 * Spawns objects when a collider tagged heli enters this trigger, and each entry in ObjectActive
 * produces at most numOfObject copies over this object's lifetime.
 */
using UnityEngine;
using System;

public class HeliGenObj : MonoBehaviour
{
    [Serializable]
    public class Obj
    {
        public GameObject genObject;
        public Transform genposition;
        public int numOfObject;
        [HideInInspector]
        public int genObjectCount;
    }
    public Obj[] ObjectActive;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "heli")
        {
            Objectgenrater();
            print("sometihnif" + other.name);
        }
    }

    /// <summary>
    /// Each call spawns one copy for every entry still under its limit; with numOfObject 3, the
    /// fourth and later heli entries spawn nothing for that entry.
    /// </summary>
    void Objectgenrater()
    {
        for (int i = 0; i <= ObjectActive.Length - 1; i++)
        {
            if ((ObjectActive[i].genObjectCount < ObjectActive[i].numOfObject))
            {
                Instantiate(ObjectActive[i].genObject, ObjectActive[i].genposition.transform.position, Quaternion.identity);

                this.ObjectActive[i].genObjectCount = this.ObjectActive[i].genObjectCount + 1;

            }

        }
    }
}
