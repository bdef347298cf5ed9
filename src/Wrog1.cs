/*
 * Enemy that hides itself when a layer-14 body hits it from more than one unit to its left, for
 * example other at x 3 against this at x 5.
 */
using UnityEngine;

public class Wrog1 : MonoBehaviour
{

    void Start ()
    {
	}
	
	void Update ()
    {
	    
	}
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other != null)
        {
            if (other.gameObject.layer == 14)
            {
                if (other.gameObject.transform.position.x + 1 < transform.position.x)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
