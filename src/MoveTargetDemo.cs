/*
 * Moves the object back and forth along its local forward axis. Each run waits delay seconds,
 * moves for duration seconds, reverses the direction flag and then starts a new run of the same
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class MoveTargetDemo : MonoBehaviour {
	// Moves object for a specified duration
	// It then reverses direction
	
	Transform xform;
	private bool moveForward = true;
	private float speed = 20.0f;
	private float duration = 0.6f;
	private float delay = 3.0f;
	

	
	void Start()
	{
		xform = transform;
		
		StartCoroutine(MoveTarget());
	}
	
	IEnumerator MoveTarget()
	{
		yield return new WaitForSeconds(delay);
		
		float savedTime = Time.time;
		// Each frame moves speed × deltaTime, so a 0.6 s run at 20 units/s covers about 12 units.
		while(Time.time - savedTime < duration)
		{
		if (moveForward)
			xform.Translate(Vector3.forward * (Time.deltaTime * speed));
		else
			xform.Translate(Vector3.back * (Time.deltaTime * speed));
			
			yield return null;
		}
		
		moveForward = moveForward ? false : true;
		
		StartCoroutine(MoveTarget());
	}
	
}
