/*
 * Starts a UfoRay capture when its beam finds a target while this renderer is visible. Each frame
 * it casts from PozStart along the same tilted down axis, for the current beam length. A layer-14
 * hit captures CarControler's rigidbody. Any other hit needs gravityScale of at least 0.6, mass
 * under 10 and a layer other than 2. Wsysam is set before Wciagaj starts, so later frames skip.
 * The coroutine runs on this component, so disabling this object stops it.
 */
using UnityEngine;
using PathologicalGames;

public class UfoWykrywacz : MonoBehaviour
{
	public UfoRay UfoSkr;
	public bool Widoczny;
	public LayerMask MaskaWidzi;

	void OnBecameVisible ()
	{
		Widoczny = true;
	}

	void OnBecameInvisible ()
	{
		Widoczny = false;
	}

	void OnSpawned ()
	{
		this.Widoczny = false;
	}

	void Update ()
	{
		Vector3 direction = UfoSkr.PozStart.TransformDirection (new Vector3 (0f, -1f, 0f));
		RaycastHit2D hitRay = Physics2D.Raycast (UfoSkr.PozStart.position, new Vector2 (direction.x, direction.y), UfoSkr.Odleglosc, MaskaWidzi);

		if (null != hitRay.collider) {
			if (hitRay.collider.gameObject.layer == 14 && Widoczny == true) {

				if (UfoSkr.Wsysam == false) {
					UfoSkr.Wsysam = true;
					UfoSkr.ObjektWciagany = CarControler.instance.Rig;
					StartCoroutine (UfoSkr.Wciagaj ());
				}
			} else {
				if (hitRay.collider.gameObject.rigidbody2D != null && hitRay.collider.gameObject.rigidbody2D.gravityScale >= 0.6f && hitRay.collider.gameObject.rigidbody2D.mass < 10f && Widoczny == true && hitRay.collider.gameObject.layer != 2 && UfoSkr.Wsysam == false) {
					UfoSkr.Wsysam = true;
					UfoSkr.ObjektWciagany = hitRay.collider.gameObject.rigidbody2D;
					StartCoroutine (UfoSkr.Wciagaj ());
				}
			}
		}
	}
}
