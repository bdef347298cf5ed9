/*
 * Applies damage when something enters this trigger. Layer 14 lowers Master.instance.Life by 0.15,
 * and a layer 22 object with a Wrog that is not zbity gets Dostalem(2). Each hit disables this
 * collider and asks Fire to re-enable it after its delay, so one contact is not counted every
 * frame.
 */
using UnityEngine;

public class FireTriger : MonoBehaviour {

    public Fire FireSkr;
    public CircleCollider2D kol;
    public Wrog WrogSkr;

	void Start () {	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            if (other.gameObject.layer == 14)
            {
                Master.instance.Life = Master.instance.Life - 0.15f;
                BylaKol();
            }
            else if (other.gameObject.layer == 22)
            {
                WrogSkr = other.GetComponent<Wrog>();
                if (WrogSkr != null)
                {
                    if (!WrogSkr.zbity)
                    {
                        WrogSkr.Dostalem(2);
                        BylaKol();
                    }
                }
            }
        }
    }
    void OnDespawned()
    {
        // Drops the cached Wrog so a reused pooled instance does not keep the previous target.
        WrogSkr = null;
    }
    void BylaKol()
    {
        kol.enabled = false;
        FireSkr.BylaKol();
    }
}
