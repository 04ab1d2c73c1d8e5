/*
 * Places the object at a random entry of positions on start. Every frame it then moves the Pointer
 * marker onto the object, turns Pointer and Compas to its heading, and shows its height in the
 * Height text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerPositionScript : MonoBehaviour {

    GameObject Pointer;
    GameObject Compas;
    GameObject Height;

    string planeHeight;

    public List<Vector3> positions;
    int pos;

	// Use this for initialization
	void Start () {
        Pointer = GameObject.Find("Pointer");
        Compas = GameObject.Find("Compas");
        Height = GameObject.Find("Height");

        pos = Random.Range(0, positions.Count);

        transform.position = positions[pos];
	}
	
	// Update is called once per frame
	void Update () {

        // Height is y times ten, truncated, so a y of 12.34 shows "123 ft".
        planeHeight = (int)(transform.position.y * 10) + " ft";

        Pointer.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        Pointer.transform.eulerAngles = new Vector3(90, 324 + transform.eulerAngles.y, 0);

        Compas.transform.eulerAngles = new Vector3(90, transform.eulerAngles.y, 0);

        Height.GetComponent<Text>().text = planeHeight;
    }
}
