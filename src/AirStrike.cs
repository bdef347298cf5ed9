/*
 * When enabled, plays its own audio, sets CameraT's Przyblizenie to 10, and spawns seven
 * StikeRocket objects from pool P at the Spamery transforms in turn, 0.1 s apart. Two seconds
 * after the last rocket it resets Przyblizenie to 0 and despawns itself back into pool P.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class AirStrike : MonoBehaviour {

    public Transform[] Spamery;
	void Start ()
    {
	
	}
    void OnEnable()
    {
        audio.Play();
        StartCoroutine(Atakuj());
    }
    IEnumerator Atakuj()
    {
        CameraT.instance.Przyblizenie = 10;
        int Liczba = 7;
        int i = 0;
        while (Liczba > 0)
        {
            yield return new WaitForSeconds(0.1f);
            PoolManager.Pools["P"].Spawn(Master.instance.StikeRocket, Spamery[i].position, Spamery[i].rotation);
            // Wraps round so any number of spawners works; with three, the rockets come from 0, 1,
            // 2, 0, 1, 2, 0.
            if (i >= Spamery.Length - 1)
            {
                i = 0;
            }
            else
            {
                i++;
            }
            Liczba--;
        }
        yield return new WaitForSeconds(2);
        CameraT.instance.Przyblizenie = 0;
        PoolManager.Pools["P"].Despawn(this.transform);
    }
}
