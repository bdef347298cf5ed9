/*
 * Hides itself on the first trigger contact with a layer-21 collider and notifies CarControler.
 */
using UnityEngine;

public class HitCarTriger : MonoBehaviour
{

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other!=null &&other.gameObject.layer==21)
		{
			CarControler.instance.HitniecieItmem();
			gameObject.SetActive(false);
		}
	}
}
