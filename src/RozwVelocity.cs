using UnityEngine;

public class RozwVelocity : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnCollisionEnter2D(Collision2D collision) {
		if(collision.relativeVelocity.magnitude > 1) 
		{
			print(collision.gameObject.name+collision.relativeVelocity.magnitude);
		}
		// Only impacts faster than 5 hide layer 17; a relative speed of 3 is logged but survives.
		if(collision.relativeVelocity.magnitude > 5 && collision.gameObject.layer==17) 
		{
			collision.gameObject.SetActive(false);
		}
	}
	
	}
