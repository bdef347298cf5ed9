/*
 * Runs a fire sequence on each Latanie.JestAtak event. It plays an alarm whose volume falls with
 * distance to the player and blinks FireAlart on and off four times. It then sets
 * LewelSpawn.instance.RodzajAmmo to 1, plays two launch sounds and spawns Kula from pool "Baza" at
 * Lufa's position and rotation.
 */
using UnityEngine;
using System.Collections;

public class FlyFire : MonoBehaviour {

    public Latanie LatanieSkr;    
    public GameObject FireAlart;
    public Transform Lufa;
    public AudioClip FireAlarm;
    public Transform Kula;
    private void OnEnable()
    {        
        // The handler is added here and removed in OnDisable, keeping one subscription per enable
        // cycle; removal works with a new delegate because delegates compare equal by target and
        // method.
        LatanieSkr.JestAtak += new Latanie.Atack(JestAtak);
        FireAlart.SetActive(false);
    }
    private void OnDisable()
    {
        LatanieSkr.JestAtak -= new Latanie.Atack(JestAtak);
    }
    void Start () {
	
	}
    void JestAtak()
    {
        StartCoroutine(Fire());
    }
    IEnumerator Fire()
    {
        float Odl = Vector3.Distance(Lufa.position, Master.instance.Player.position);
        // Volume is 2/Odl*2, which equals 4/Odl; at a distance of 8 units this gives 0.5.
        AudioManager.instance.Audio3S(FireAlarm, Random.Range(1.16f, 1.34f), 2f / Odl * 2f);
        yield return null;
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        FireAlart.SetActive(false);
        LewelSpawn.instance.RodzajAmmo = 1;
        // Distance is measured again because the player may have moved during the roughly 0.8
        // second blink (one frame plus eight 0.1 second waits).
        Odl = Vector3.Distance(Lufa.position, Master.instance.Player.position);
        AudioManager.instance.Audio2S(Master.instance.Audio_WhipDown, 1, 5f / Odl);
        AudioManager.instance.Audio2S(Master.instance.Gun_Rocket, Random.Range(1.16f, 1.34f), 2f / Odl * 2f);
        PathologicalGames.PoolManager.Pools["Baza"].Spawn(Kula, Lufa.position, Lufa.rotation);
    }


    // Update is called once per frame
    void Update () {
	
	}
}
