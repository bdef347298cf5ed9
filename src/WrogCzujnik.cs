/*
 * Trigger sensor that calls WrogSkr.Gin when a layer-14 collider enters, or a layer-20 collider
 * named above 1 that sits higher than the enemy.
 */
using UnityEngine;

public class WrogCzujnik : MonoBehaviour
{
    public Wrog WrogSkr;
	void Start ()
    {
	    
	}
	
	void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.layer == 14)
        {
            WrogSkr.Gin();
        }
        else if (other.gameObject.layer == 20)
        {
            // The layer-20 object's name must be a number such as "2", or float.Parse throws.
            float num = float.Parse(other.gameObject.name);
            if (num > 1)
            {
                if (other.transform.position.y > WrogSkr.transform.position.y)
                {
                    WrogSkr.Gin();
                }
            }
        }
	}
}
