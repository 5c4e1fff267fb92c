/*
 * At start, instantiates target unless an object named "target" already exists.
 */
using UnityEngine;

public class BGMk : MonoBehaviour
{
	public GameObject target;
	void Start()
	{
		GameObject obj = GameObject.Find ("target");
		if (obj == null) {
			Instantiate (target);
		}
	}
}
