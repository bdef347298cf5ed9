/*
 * Each frame stretches a sprite between the first two Punkty. It sits at their midpoint, turns to
 * their angle, and scales x by distance × 1.569, so points 2 apart give 3.138.
 */
using UnityEngine;
using Vectrosity;

public class VectorLineTEst : MonoBehaviour
{
	public tk2dSprite Linia;
	public Transform[] Punkty;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.RysowanieLini ();
	}

	void RysowanieLini ()
	{
		Vector3 dir = Punkty [1].position - Punkty [0].position;
		dir = dir.normalized;
		float Odleglosc = Vector3.Distance (Punkty [1].position, Punkty [0].position);
		Vector3 PunktCentra = Punkty [0].position + (Odleglosc / 2) * dir;
		float aTan = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;

		this.Linia.transform.position = PunktCentra;
		this.Linia.transform.eulerAngles = new Vector3 (0f, 0f, aTan);
		this.Linia.scale = new Vector2(Odleglosc*1.569f, 1f);
	}

}
