/*
 * When spawned from a pool, places one random captive from LewelSpawn.instance.Wiezniowie at
 * SpamWiez with a random z tilt. It then places one random furniture piece from MebleWiezien at
 * the SpamMebel position saved at spawn time. Both go into the Baza pool.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using PathologicalGames;

public class WiezienSpam : MonoBehaviour
{
	public Transform SpamWiez;
	public Transform SpamMebel;
	private Vector3 mebPoz;

	// Use this for initialization
	void Start ()
	{
	}

	void OnSpawned ()
	{
		Transform wiezien = PoolManager.Pools ["Baza"].Spawn (LewelSpawn.instance.Wiezniowie [UnityEngine.Random.Range (0, LewelSpawn.instance.Wiezniowie.Length)], this.SpamWiez.position, Quaternion.identity);
		// Integer Range gives a whole-degree tilt from -90 to 89.
		wiezien.localEulerAngles = new Vector3 (wiezien.localEulerAngles.x, wiezien.localEulerAngles.y, UnityEngine.Random.Range (-90, 90));
		mebPoz = this.SpamMebel.position;
		StartCoroutine (SpamujMeble ());
	}

	IEnumerator SpamujMeble ()
	{
		Transform mebll = PoolManager.Pools ["Baza"].Spawn (LewelSpawn.instance.MebleWiezien [UnityEngine.Random.Range (0, LewelSpawn.instance.MebleWiezien.Length)], this.SpamMebel.position, Quaternion.identity);
		mebll.position = mebPoz;
		
		yield return null;
	}
}
