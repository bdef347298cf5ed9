/*
 * Handles physical collisions. Layer 17 objects are deactivated with a SpamujSkr call and no
 * sound. Layer 23 objects get the same treatment plus a random Audio_Odlamki clip. Layer 28 and
 * all other layers are left alone.
 */
using UnityEngine;
public class RozkKillKolider : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnCollisionEnter2D (Collision2D other)
	{	
			if(other!=null)
			{
					if(other.gameObject.layer==17 )
					{
						other.gameObject.SetActive(false);
						 Master.instance.SpamujSkr(other.transform.position);

					}
					else if(other.gameObject.layer==28 )
					{
						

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
