/*
 * Each frame, yaws this object by the horizontal axis and pitches it by the vertical axis.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
	void Start ()
	{
	
	}
	void Update ()
	{
		transform.Rotate (0, Input.GetAxis ("Horizontal")*1, 0);
		transform.Rotate (Input.GetAxis ("Vertical")*1, 0, 0);
	}
}
