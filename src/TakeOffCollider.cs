/*
 * When an object tagged Player enters this trigger, every MonoBehaviour on its parent is enabled
 * and CameraTakeOff switches from SmoothFollow to FlightView.
 */
using UnityEngine;

public class TakeOffCollider : MonoBehaviour {

    public GameObject CameraTakeOff;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            Debug.Log("CollidedTakeOff");

            // The collider needs a parent; the camera switch repeats on every loop pass but takes
            // effect once.
            MonoBehaviour[] scripts = col.transform.parent.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts)
            {
                script.enabled = true; //enable all other scripts
                CameraTakeOff.GetComponent<FlightView>().enabled = true;

                CameraTakeOff.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
            }
        }
    }
}
