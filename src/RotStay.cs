/*
 * Holds the object's world rotation at Rot every frame, whatever its parent does.
 */
using UnityEngine;

public class RotStay : MonoBehaviour {
	
	public Transform trans;
	public Vector3 Rot;
	
	void Start ()
	{
		trans=transform;
	}
	

	void Update ()
	{
		trans.eulerAngles=Rot;
	}
}
