/*
 * Crush zone: a layer-21 object entering it gets Dostalem(100) and is counted in liczba, but only
 * while PlayerSkr.OldVelY is below -35; -40 counts, -30 does not.
 */
using UnityEngine;

public class Zgniatacz : MonoBehaviour
{
    public int liczba;
    public CarControler PlayerSkr;
	
	void Start ()
    {
	    
	}
	void Update ()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            if (other.gameObject.layer == 21)
            {
                if (PlayerSkr.OldVelY < -35)
                {
                    Items item = other.GetComponent<Items>();
                    item.Dostalem(100);
                    liczba++;
                }
            }
        }
    }
}
