/*
 * Deactivates layer 17 objects with a SpamujSkr call, and breaks layer 23 objects with SpamujSkr
 * plus a random Audio_Odlamki clip. Non-trigger layer 16 colliders, layer 28 objects and every
 * other layer are ignored.
 */
using UnityEngine;
	public class RozwalaczSufity : MonoBehaviour {
		
		// Use this for initialization
		void Start () 
		{
			
		}
		
		void OnTriggerEnter2D(Collider2D other)
		{
			if(other!=null)
			{
				if(other.gameObject.layer==16 && !other.isTrigger)
				{
				
				}
				
				else if(other.gameObject.layer==17)
				{
					other.gameObject.SetActive(false);
					// SpamujSkr is called after the object is deactivated and still reads its
					// position.
					Master.instance.SpamujSkr(other.transform.position);
				}
				else if(other.gameObject.layer==28)
				{
					
					
				}
				else if(other.gameObject.layer==23)
				{
					
					Master.instance.SpamujSkr(other.transform.position);
					other.gameObject.SetActive(false);
					AudioManager.instance.AudioRandom(Master.instance.Audio_Odlamki[0],Master.instance.Audio_Odlamki[1],Master.instance.Audio_Odlamki[2],1);
				}
			}
			
			
		}
		
	}
