/*
 * When a layer 17 or layer 23 object enters the trigger, calls Master.instance.SpamujSkr at that
 * object's position, deactivates it and plays one of three Audio_Odlamki clips. Objects on other
 * layers pass through untouched.
 */
using UnityEngine;
public class Rozawlacz : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other!=null)
		{
			if(other.gameObject.layer==17)
			{
					Master.instance.SpamujSkr(other.transform.position);
					other.gameObject.SetActive(false);
						AudioManager.instance.AudioRandom(Master.instance.Audio_Odlamki[0],Master.instance.Audio_Odlamki[1],Master.instance.Audio_Odlamki[2],1);
				}
			else if(other.gameObject.layer==23 )
			{
				
					Master.instance.SpamujSkr(other.transform.position);
					other.gameObject.SetActive(false);
						AudioManager.instance.AudioRandom(Master.instance.Audio_Odlamki[0],Master.instance.Audio_Odlamki[1],Master.instance.Audio_Odlamki[2],1);
			}
		}
	}
}
