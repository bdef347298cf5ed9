/*
 * Prints a debug message on every trigger entry and deactivates layer 17 objects.
 */
using UnityEngine;

public class Rozw : MonoBehaviour {
	
	
	void Start () 
	{
		
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		print("kioz");
		if(other.gameObject.layer==17)
		{
			other.gameObject.SetActive(false);
		}
	}
}
