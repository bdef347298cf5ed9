/*
 * Drives a swaying UFO whose downward beam is drawn as a stretched sprite and can pull rigidbodies
 * up. Every second, CoJakisCZas picks a new random tilt and a vertical sway sign. Update eases
 * toward them, offsets the UFO from StartPoz, and raycasts down to place FinishPunkt. UfoWykrywacz
 * sets Wsysam and ObjektWciagany and runs Wciagaj, which drags the target toward FinishPunkt while
 * raising it. Down swipes push the beam end back down for layer-14 targets. A fast layer-14
 * collision or a layer-9 trigger breaks the UFO into pooled debris and awards Nagroda.
 */
using UnityEngine;
using System.Collections;
using Vectrosity;
using PathologicalGames;
using System;

public class UfoRay : MonoBehaviour
{
	public float RotFloat = 10.0f;
	public tk2dSprite Linia;
	public Transform PozStart;
	public Transform trans;
	public Transform FinishPunkt;
	public LayerMask LayerCelWidzi;
	private float RotTemp;
	private float RotTempFloat;
	/// <summary>
	/// SmoothDamp velocity state for RotTemp, and vel2 for PozTemp. Both must persist between
	/// frames to keep the easing continuous.
	/// </summary>
	private float vel = 0.001f;

	private float vel2 = 0.001f;
	private float PozTemp;
	/// <summary>
	/// Either -1 or 1. Update multiplies the vertical sway by it, and CoJakisCZas rerolls it each
	/// second.
	/// </summary>
	public int Kietunek = -1;
	public Vector3 StartPoz;
	public Transform UfoSkrawki;
	public BoxCollider2D BoxKol;
	public bool Wsysam;
	public Rigidbody2D ObjektWciagany;
	public bool Wciagam;
	private bool bylDzwik = false;
	public Rigidbody2D Rig;
	public float offsetMove = 1.23f;
	public int IloscSwipow;
	private bool wSwipie = false;
	public Vector3 PozToMove;
	private Vector3 PozToMoveTemp;

	public int Nagroda = 20;

	void Start ()
	{
		this.trans = this.transform;
	}

	IEnumerator CoJakisCZas ()
	{
		while (true) {

			// Tilt target in [-RotFloat, RotFloat]. Update also uses it divided by 5 as the
			// vertical offset, so with RotFloat 10 the UFO bobs at most 2 units from StartPoz.
			this.RotTempFloat = UnityEngine.Random.Range (-this.RotFloat, this.RotFloat);
			float ofestRAnd = UnityEngine.Random.Range (-offsetMove, offsetMove);
			PozToMoveTemp = new Vector3 (PozToMove.x + ofestRAnd, PozToMove.y + ofestRAnd, 0f);

			yield return new WaitForSeconds (1f);

			// This choice only flips the direction of the vertical offset, independent of the
			// tilt's sign.
			if (ExtRandom<bool>.SplitChance ()) {
				Kietunek = -1;
			} else {
				Kietunek = 1;
			}

		}


	}

	/// <summary>
	/// Pool spawn callback. It clears any capture or crash-sound mute left from a previous use.
	/// StartPoz becomes the anchor that Update sways around.
	/// </summary>
	void OnSpawned ()
	{
		this.Wsysam = false;
		this.ObjektWciagany = null;
		this.Wciagam = false;
		this.Wsysam = false;
		this.bylDzwik = false;
		this.StartPoz = this.transform.position;
		StartCoroutine (this.CoJakisCZas ());

		PozToMove = StartPoz;
		PozToMoveTemp = PozToMove;
	}

	void Update ()
	{
		// smoothTime 1.0, so both values take about a second to catch up with each new target.
		RotTemp = Mathf.SmoothDamp (RotTemp, RotTempFloat, ref vel, 1.0F);
		PozTemp = Mathf.SmoothDamp (PozTemp, RotTempFloat / 5f * Kietunek, ref vel2, 1.0F);
		trans.eulerAngles = new Vector3 (0, 0, RotTemp);

		// Position is rebuilt from StartPoz every frame rather than accumulated. Only the damped
		// offset moves the UFO, and x and z stay at the spawn point.
		this.trans.position = new Vector3 (this.StartPoz.x, this.StartPoz.y + this.PozTemp, this.StartPoz.z);

		// The sprite is drawn to FinishPunkt's position as set on the previous frame, before the
		// raycast below moves it.
		RysowanieLini (PozStart.position, FinishPunkt.position);

		// PozStart's local down axis, so the beam tilts with the UFO.
		Vector3 direction = PozStart.TransformDirection (new Vector3 (0f, -1f, 0f));
		RaycastHit2D hitRay = Physics2D.Raycast (PozStart.position, new Vector2 (direction.x, direction.y), 15, LayerCelWidzi);

		// The UFO's own collider is excluded. While Wsysam is set, FinishPunkt is left for Wciagaj
		// to move.
		if (null != hitRay.collider && hitRay.collider != gameObject.collider) {
			if (this.Wsysam == false) {
				this.FinishPunkt.position = new Vector3 (hitRay.point.x, hitRay.point.y, 0f);
			}
		} else {
			if (this.Wsysam == false) {
				// Matches the 15-unit ray length, so a miss draws a full-length beam.
				this.FinishPunkt.localPosition = new Vector3 (0f, -15f, 0f);
			}
		}
	}

	/// <summary>
	/// Current beam length written by RysowanieLini. UfoWykrywacz uses it as its ray distance, so
	/// detection reaches only as far as the drawn beam.
	/// </summary>
	public float Odleglosc;

	/// <summary>
	/// Puts the sprite at the midpoint, turns it to the line's angle and sets its x scale to minus
	/// the length. Example: (0,0) to (0,-4) gives centre (0,-2), angle -90 and scale (-4, 2).
	/// </summary>
	void RysowanieLini (Vector3 poz1, Vector3 poz2)
	{
		Vector3 dir = poz2 - poz1;
		dir = dir.normalized;
		Odleglosc = Vector3.Distance (poz2, poz1);
		Vector3 PunktCentra = poz1 + (Odleglosc / 2) * dir;
		float aTan = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;

		Linia.transform.position = PunktCentra;
		Linia.transform.eulerAngles = new Vector3 (0f, 0f, aTan);
		Linia.scale = new Vector2 (-Odleglosc, 2f);
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		if (other != null && other.gameObject.layer == 14) {
			// The speed threshold drops as the rigidbody gets heavier. With Rig.mass 5, OldVel
			// must exceed 15.
			if (CarControler.instance.OldVel.magnitude > 20f - CarControler.instance.Rig.mass) {

				if (!Wsysam || (Wsysam && CarControler.instance.OldVel.magnitude > 20f - CarControler.instance.Rig.mass)) {
					// Disabling first also runs OnDisable, which removes the touch handlers.
					this.gameObject.SetActive (false);
					Transform Skrawki = PoolManager.Pools ["P"].Spawn (UfoSkrawki, trans.position, trans.rotation);

					//SKRAWKI
					float OffsetYGora = 0f;
					if (other.gameObject.transform.position.y < trans.position.y) {
					}

					Vector3 PozToApoload = new Vector3 (other.gameObject.transform.position.x, other.gameObject.transform.position.y + OffsetYGora, 0);
					// Goal points from the UFO to the colliding object. The force is its opposite
					// times 300, so debris flies away from the hit.
					Vector3 Goal = PozToApoload - trans.position;
					Skrawki.rigidbody2D.AddForce (new Vector2 (Goal.x, Goal.y) * -300f);
					Skrawki.rigidbody2D.angularVelocity = UnityEngine.Random.Range (-550, 550);

					AudioManager.instance.Audio1S (Master.instance.Audio_Explo, UnityEngine.Random.Range (0.78f, 1.45f));
					Master.instance.MiejsceBoom = this.transform.position;
					PoolManager.Pools ["P"].Spawn (Master.instance.PartikleBomba, this.transform.position, Quaternion.identity);
					PoolManager.Pools ["P"].Spawn (Master.instance.PartikleDymPuff, this.transform.position, Quaternion.identity);
					Master.instance.Bonus1Ff (this.Nagroda, new Vector3 (this.transform.position.x - 0.5f, this.transform.position.y + 0.3f, this.transform.position.z));
				}
			}
		}


		// The crash sound plays on any collision, whether or not it destroys the UFO. CzekajChwile
		// then mutes it for a random 0.25–1.78 s. The coroutine starts only while active, because
		// Unity cannot start coroutines on an inactive object.
		if (!bylDzwik) {
			AudioManager.instance.Audio1S (Master.instance.Audio_MetalCrash1, UnityEngine.Random.Range (0.78f, 1.45f));
			if (this.gameObject.activeSelf) {
				StartCoroutine (this.CzekajChwile ());
			}
		}
	}

	IEnumerator CzekajChwile ()
	{
		this.bylDzwik = true;
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.25f, 1.78f));
		this.bylDzwik = false;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.layer == 9) {
			this.Gin ();
		}
	}

	/// <summary>
	/// Same explosion as the collision path, but with no debris force, and it also spawns
	/// Master.instance.Bomba.
	/// </summary>
	void Gin ()
	{
		Master.instance.Bonus1Ff (this.Nagroda, new Vector3 (this.transform.position.x - 0.5f, this.transform.position.y + 0.3f, this.transform.position.z));
		this.gameObject.SetActive (false);
		PoolManager.Pools ["P"].Spawn (UfoSkrawki, trans.position, trans.rotation);
		Master.instance.MiejsceBoom = this.transform.position;
		PoolManager.Pools ["P"].Spawn (Master.instance.PartikleBomba, this.transform.position, Quaternion.identity);
		PoolManager.Pools ["P"].Spawn (Master.instance.PartikleDymPuff, this.transform.position, Quaternion.identity);
		PoolManager.Pools ["P"].Spawn (Master.instance.Bomba, this.transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Loops once per physics step until Wciagam clears, the UFO deactivates or the target is lost.
	/// It then waits 2 s and clears the capture state.
	/// </summary>
	public IEnumerator Wciagaj ()
	{
		AudioManager.instance.Audio3S (Master.instance.Audio_UfoWciaga, UnityEngine.Random.Range (0.78f, 1.45f), 1.0f);
		this.Wciagam = true;
		this.FinishPunkt.position = this.ObjektWciagany.gameObject.transform.position;
		// The beam end first jumps to the target, then is snapped onto the beam's local vertical
		// axis, keeping only its local y.
		this.FinishPunkt.localPosition = new Vector3 (0, this.FinishPunkt.localPosition.y, 0);
		float liczba = 0f;
		IloscSwipow = 0;
		// Lift speed is 20/mass units per second, so a mass of 4 rises 5 units/s. For layer 14 the
		// mass comes from CarControler's rigidbody instead.
		float MasaObiektu = ObjektWciagany.mass;
		if (ObjektWciagany.gameObject.layer == 14) {
			MasaObiektu=CarControler.instance.Rig.mass;
		}

		while (Wciagam == true && this.gameObject.activeSelf && ObjektWciagany != null) {
			yield return new WaitForFixedUpdate ();

			if (ObjektWciagany != null) {
				// Velocity is proportional to the remaining gap, so the target slows as it nears
				// FinishPunkt.
				ObjektWciagany.velocity = (FinishPunkt.position - ObjektWciagany.transform.position) * 500 * Time.deltaTime;
			} else {
				break;
			}

			if (FinishPunkt.localPosition.y < -1.1f) {
				this.FinishPunkt.localPosition = new Vector3 (this.FinishPunkt.localPosition.x, this.FinishPunkt.localPosition.y + ((20f/MasaObiektu) * Time.deltaTime), this.FinishPunkt.localPosition.z);


				// More than 3 counted swipes set liczba to 2, which releases a layer-14 target
				// while its beam end is still below -1.1.
				if (this.ObjektWciagany.gameObject.layer == 14 && IloscSwipow > 3) {
					liczba = 2f;
				}
			}


			// When the beam end stops rising at -1.1, the vehicle costs one life and is released at
			// once. Other objects are held for about one more second.
			if (this.FinishPunkt.localPosition.y >= -1.1f) {

				liczba += 1 * Time.deltaTime;
				if (this.ObjektWciagany.gameObject.layer == 14) {
					Master.instance.Life = Master.instance.Life - 1;
					Wciagam = false;
					liczba = 2f;
				}
			}

			// For other targets, liczba only grows while the end is at or above -1.1, so release
			// comes after about one second there.
			if (liczba > 1f) {
				Wciagam = false;
			}
		}

		// Wsysam stays set during this pause, and UfoWykrywacz starts no new capture while it is
		// set.
		yield return new WaitForSeconds (2.0f);

		Wsysam = false;
		this.ObjektWciagany = null;
		this.Wciagam = false;
		this.Wsysam = false;
	}

	/// <summary>
	/// Handlers are attached only while enabled and removed in OnDisable, so a disabled UFO gets no
	/// gesture events.
	/// </summary>
	void OnEnable ()
	{
		EasyTouch.On_TouchUp += On_TouchUp;
		EasyTouch.On_Swipe += On_Swipe;
	}

	void OnDisable ()
	{
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_Swipe -= On_Swipe;
	}

	void On_TouchUp (Gesture gesture)
	{
		wSwipie = false;
	}

	void On_Swipe (Gesture gesture)
	{
		// wSwipie lets one swipe count per touch. It is cleared only by On_TouchUp, so one long
		// drag adds only 1 to IloscSwipow.
		if (gesture.swipe == EasyTouch.SwipeType.Down && wSwipie == false) {
			wSwipie = true;
			IloscSwipow++;

			if (Wciagam == true) {
				if (this.ObjektWciagany.gameObject.layer == 14) {
					// Each counted swipe lowers the beam end by 2 units, working against the
					// 20/mass lift that Wciagaj adds.
					this.FinishPunkt.localPosition = new Vector3 (this.FinishPunkt.localPosition.x, FinishPunkt.localPosition.y - 2f, this.FinishPunkt.localPosition.z);
				}
			}
		}
	}
}
