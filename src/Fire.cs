/*
 * Burns for a random time each time it is spawned from a pool: OnSpawned enables the collider and
 * starts Wypalanie, which emits particles for 1.73 to 2.72 seconds, then disables emission and the
 * collider and sets Koniec. BylaKol turns the collider back on 0.8 seconds later, but only if
 * burning has not ended.
 */
using UnityEngine;
using System.Collections;

public class Fire : MonoBehaviour {

    public CircleCollider2D Kol;
    public ParticleSystem Partikle;
    public bool Koniec;
    private void Start () {
		
	}
    public void BylaKol()
    {
        StartCoroutine(BylaKolE());
    }
    private void OnSpawned()
    {
        Koniec = false;
        Kol.enabled = true;
        StartCoroutine(Wypalanie());
    }
    IEnumerator BylaKolE()
    {
        yield return new WaitForSeconds(0.8f);
        // Koniec stops a late re-enable from reviving a fire that has already burned out.
        if (!Koniec)
        {
            Kol.enabled = true;
        }
    }
    IEnumerator Wypalanie()
    {            
        Partikle.enableEmission = true;        
        yield return new WaitForSeconds(Random.Range(1.73f, 2.72f));
        Partikle.enableEmission = false;        
        Kol.enabled = false;
        Koniec = true;
    }
}
