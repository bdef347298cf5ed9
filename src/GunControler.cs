/*
 * Aims and fires a turret gun. While the object is active, CoSekunda calls ZnajdzCel once a
 * second, which aims the LookAtConstraint at the nearest qualifying enemy and fires a three-shot
 * burst, or aims at celZero when there is none. Each Master.Fire event fires one shot and starts a
 * 0.5 s reload that hides both Celowniki and blocks further event shots while naladuj is set.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;
using Random = UnityEngine.Random;

public class GunControler : MonoBehaviour
{
	public Transform Gun, Pocisk1, Target;
	public PathologicalGames.LookAtConstraint SmothT;
	public Transform celZero;
	Transform trans;
	public bool naladuj;
	public GameObject[] Celowniki;

	void Start ()
	{
		trans=transform;
	}
	void OnEnable()
	{
		Master.Fire+=Fire;
		StartCoroutine(CoSekunda());
	}
	void OnDisable()
	{
		Master.Fire-=Fire;
		// Disabling stops Przeladuj, so a reload cut short is finished here or the gun stays locked.
		if(naladuj)
		{
			Celowniki[0].SetActive(true);
			Celowniki[1].SetActive(true);
			naladuj=false;
		}
	}
	void Fire(bool isFire)
	{
		// naladuj is the only lock here and isFire is ignored; the automatic burst from ZnajdzCel
		// does not check naladuj.
		if(!naladuj)
		{
			SpamFire();
			StartCoroutine(Przeladuj());
		}
	}
	IEnumerator CoSekunda()
	{
		// activeSelf is checked only after each one-second wait.
		while(gameObject.activeSelf)
		{
			yield return new WaitForSeconds(1);
			ZnajdzCel();
		}
	}
	void SpamFire()
	{
		AudioManager.instance.Audio1S(Master.instance.Audio_ShotSmall,Random.Range(0.89f,1.12f));
		PathologicalGames.PoolManager.Pools["P"].Spawn(Pocisk1, Gun.position, Gun.rotation);
	}
	IEnumerator FireEEE()
	{
		// Fires three shots 0.1 s apart, which fits inside the one-second scan interval.
		yield return new WaitForSeconds(0.1f);
		SpamFire();
		yield return new WaitForSeconds(0.1f);
		SpamFire();
		yield return new WaitForSeconds(0.1f);
		SpamFire();
		yield return new WaitForSeconds(0.1f);
	}
	void ZnajdzCel()
	{
		
		// An enemy must be closer than 10 units and no more than 4 units left of the gun on x.
		// With the gun at x=0, an enemy at x=-3 qualifies and one at x=-5 does not. Ties go to the
		// earlier EnemyList entry, because OrderBy keeps the original order.
		Transform e=Master.instance.EnemyList.Where(go=>(Vector3.Distance(go.transform.position,trans.position)<10 
		                                          && trans.position.x-4<go.transform.position.x)).OrderBy(go=>Vector3.Distance(go.transform.position,trans.position)).FirstOrDefault();
		
		if(e!=null)
		{
			SmothT.target=e;
			StartCoroutine(FireEEE());
		}
		else
		{
			SmothT.target=celZero;
		}
	}
	IEnumerator Przeladuj()
	{
		// naladuj is set first, so Fire calls during the 0.5 s wait do nothing.
		naladuj=true;
		Celowniki[0].SetActive(false);
		Celowniki[1].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		Celowniki[0].SetActive(true);
		Celowniki[1].SetActive(true);
		naladuj=false;
	}
}
