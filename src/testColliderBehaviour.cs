using UnityEngine;

public class testColliderBehaviour : MonoBehaviour {


    public GameObject go;



    void Start()
    {

    }

	void Update () {
	}
    void FixedUpdate()
    {
        // Places the two colliders 0.518 apart, syncs them to the physics engine, logs whether
        // their bounds overlap, then moves them 20 apart again within the same physics step.
        go.transform.position = new Vector3(0.518f,0,0);
        this.transform.position = new Vector3(0,0,0);
        Physics.SyncTransforms();
         MyDebug.log(transform.GetComponent<Collider>().bounds.Intersects(go.transform.GetComponent<Collider>().bounds)); 
        go.transform.position = new Vector3(10,0,0);
        this.transform.position = new Vector3(-10,0,0);
    }
}
