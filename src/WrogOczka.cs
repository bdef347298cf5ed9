/*
 * Trigger on one side of an enemy: a layer-14 collider entering calls WrogSkr.WylOczkoR when
 * IamRight is set, otherwise WylOczkoL.
 */
using UnityEngine;

public class WrogOczka : MonoBehaviour
{
    public Wrog WrogSkr;
    public bool IamRight;
    void Start ()
    {
	
	}
	
	void OnTriggerEnter2D (Collider2D other)
    {
        if (other != null)
        {
            if (other.gameObject.layer == 14)
            {
                if(!IamRight)
                {
                    WrogSkr.WylOczkoL();
                }
                else
                {
                    WrogSkr.WylOczkoR();
                }
            }
        }
	}
}
