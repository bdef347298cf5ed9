/*
 * When a layer 17 object enters this trigger, it calls SpamujSkr at that object's position,
 * deactivates the object and plays one of three Audio_Odlamki clips.
 */
using UnityEngine;

public class GlowaRozpier : MonoBehaviour {

	void Start () {	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            if (other.gameObject.layer == 17)
            {
                Master.instance.SpamujSkr(other.transform.position);
                other.gameObject.SetActive(false);
                AudioManager.instance.AudioRandom(Master.instance.Audio_Odlamki[0], Master.instance.Audio_Odlamki[1], Master.instance.Audio_Odlamki[2], 1, 1);
            }
        }
    }
}
