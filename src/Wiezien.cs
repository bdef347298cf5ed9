/*
 * Runs a tied-up captive that is randomly dressed each time it is enabled and later freed.
 * OnEnable subscribes to Baza.instance.bazaKoniec and picks one random colour per clothing group
 * and a face and hair variant. It also shows the captive objects and starts a blink loop. At
 * LewelAchieved 0 it also spawns a UI tutorial marker that tracks it. Uwolniony swaps in the freed
 * objects and animation, and wylacz pays a coin 1.6 s later and deactivates. OnDisable returns the
 * marker to the UI pool and unsubscribes, whatever caused the disable.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using PathologicalGames;

public class Wiezien : MonoBehaviour
{
	public GameObject[] uwiezonyObj;
	public GameObject[] WolnyObj;
	public Color[] Kolory;
	public Color[] KolorySpodnie;
	public Color[] KoloryWlosy;
	public tk2dSprite[] Ubrania;
	public tk2dSprite[] UbraniaSpodnie;
	public tk2dSprite[] Wlosy;
	public GameObject[] DoWyl;
	public GameObject[] Twarze;
	public GameObject[] RozneWlosy;
	public Animator Anim;
	public bool uwolniony;
	public GameObject Oczka;
	public bool Kobieta;
	public Transform TutOpis;

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Handler for bazaKoniec. Deactivating runs OnDisable, which removes this handler again.
	/// </summary>
	void bazaKoniec ()
	{
		this.gameObject.SetActive (false);
	}

	void OnDisable ()
	{

		if (TutOpis != null) {
			PoolManager.Pools ["UI"].Despawn (TutOpis);
			TutOpis = null;
		}
		// Pairs with the += in OnEnable, so re-enabling a pooled captive never adds the handler
		// twice.
		Baza.instance.bazaKoniec -= this.bazaKoniec;
	}

	void OnEnable ()
	{
		if (Org.instance.LewelAchieved == 0) {
			// Spawned here, but from then on UIBazaTut repositions it each LateUpdate because
			// Target is set.
			this.TutOpis = PoolManager.Pools ["UI"].Spawn (LewelSpawn.instance.BazaTut [1], this.transform.position, Quaternion.identity);
			UIBazaTut TutTrans = this.TutOpis.gameObject.GetComponent<UIBazaTut> ();
			TutTrans.Target = this.transform;
		}

		Baza.instance.bazaKoniec += this.bazaKoniec;

		rigidbody2D.fixedAngle = false;

		// Integer Range excludes its maximum, so each index falls within its own array.
		int KolorTemp = UnityEngine.Random.Range (0, this.Kolory.Length);
		int KolorTempSpodni = UnityEngine.Random.Range (0, this.KolorySpodnie.Length);
		int KolorTempWlosy = UnityEngine.Random.Range (0, this.KoloryWlosy.Length);
		Anim.Play ("wiezien_Zwiazany", 0);

		foreach (tk2dSprite UbranieTemp in this.Ubrania) {
			UbranieTemp.color = this.Kolory [KolorTemp];
		}

		foreach (tk2dSprite UbranieSpodniTemp in this.UbraniaSpodnie) {
			UbranieSpodniTemp.color = this.KolorySpodnie [KolorTempSpodni];
		}

		foreach (tk2dSprite WlosyTemp in this.Wlosy) {
			WlosyTemp.color = this.KoloryWlosy [KolorTempWlosy];
		}

		// Only the first two entries of Twarze and RozneWlosy are used: one is shown and the other
		// hidden.
		if (Twarze.Length > 0) {
			if (ExtRandom<int>.SplitChance ()) {
				this.Twarze [0].SetActive (true);
				this.Twarze [1].SetActive (false);
			} else {
				this.Twarze [1].SetActive (true);
				this.Twarze [0].SetActive (false);
			}
		}
		if (RozneWlosy.Length > 0) {
			if (ExtRandom<int>.SplitChance ()) {
				this.RozneWlosy [0].SetActive (true);
				this.RozneWlosy [1].SetActive (false);
			} else {
				this.RozneWlosy [1].SetActive (true);
				this.RozneWlosy [0].SetActive (false);
			}
		}
		// Resets pooled state left from an earlier freeing: freed objects off, captive objects and
		// DoWyl on.
		foreach (GameObject ob in WolnyObj) {
			ob.SetActive (false);
		}
		foreach (GameObject ob in uwiezonyObj) {
			ob.SetActive (true);
		}
		foreach (GameObject ob in DoWyl) {
			ob.SetActive (true);
		}


		// Cleared only here, so uwolniony stays true from Uwolniony until the next enable.
		uwolniony = false;
	
		StartCoroutine (OczkaE ());
	}
	/// <summary>
	/// Frees the captive 3 seconds after being started.
	/// </summary>
	IEnumerator czkaj ()
	{
		yield return new WaitForSeconds (3.0f);
		this.Uwolniony ();
	}

	public void Uwolniony ()
	{
		if (Kobieta) {
			StoreManager.instance.IleUratowLadies += 1;
			AudioManager.instance.Audio3S (Master.instance.Audio_Danke_Babka, UnityEngine.Random.Range (1.0f, 1.21f), 1.0f);
		} else {
			AudioManager.instance.Audio3S (Master.instance.Audio_Danke_Facet, UnityEngine.Random.Range (1.0f, 1.21f), 1.0f);
		}
		AudioManager.instance.Audio2S (Master.instance.Audio_Success, 1.0f, 1f);


		// Z rotation is zeroed, then fixedAngle freezes it, so the freed character keeps that
		// angle.
		this.transform.localEulerAngles = new Vector3 (this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, 0.0f);

		rigidbody2D.fixedAngle = true;
		uwolniony = true;

		Master.instance.KolorSkrawkow = Color.gray;
		PoolManager.Pools ["P"].Spawn (Master.instance.PartikleOdlamki, this.transform.position, Quaternion.identity);


		foreach (GameObject ob in uwiezonyObj) {
			ob.SetActive (false);
		}
		foreach (GameObject ob in WolnyObj) {
			ob.SetActive (true);
		}
		// Normalized time 0 restarts the freed animation from the beginning even if it is already
		// playing.
		Anim.Play ("wiezien_uwolniony", 0, 0f);

		StartCoroutine (wylacz ());
	}

	IEnumerator wylacz ()
	{
		// The marker is released before the 1.6 s wait, so it goes as soon as the captive is
		// freed.
		if (TutOpis != null) {
			PoolManager.Pools ["UI"].Despawn (TutOpis);
			TutOpis = null;
		}
		yield return new WaitForSeconds (1.6f);
		AudioManager.instance.Audio3S (Master.instance.Audio_POP, 1.0f, 1f);
		PoolManager.Pools ["P"].Spawn (Master.instance.Coin20, this.transform.position, Quaternion.identity);
		// Deactivating runs OnDisable, which finds TutOpis already null and only unsubscribes.
		this.gameObject.SetActive (false);
	}

	IEnumerator OczkaE ()
	{
		// activeSelf is checked only after each wait pair, but deactivation also stops the
		// coroutine. Each cycle waits 1.23–4.34 s, then shows Oczka for 0.4 s.
		while (this.gameObject.activeSelf) {
			yield return new WaitForSeconds (UnityEngine.Random.Range (1.23f, 4.34f));
			Oczka.SetActive (true);
			yield return new WaitForSeconds (0.4f);
			Oczka.SetActive (false);
		}
	}
}
