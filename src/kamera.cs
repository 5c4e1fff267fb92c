using UnityEngine;

public class kamera : MonoBehaviour {
	
	public Transform target;
	private Vector3 offset;
	// Use this for initialization
	void Start () {
		offset = GetComponent<Transform>().position-target.position;
	}
	
	// Update is called once per frame
	void Update () {
			// Snaps to the target plus the starting offset every frame, with no smoothing.
			GetComponent<Transform>().position = target.position + offset;
	}
}
