/*
 * On each enable, launches the body upward at 10 or 11 units/s (integer Range excludes the max)
 * with random sideways drift and spin. It then despawns to the Baza pool after 2 seconds.
 */
using UnityEngine;
using PathologicalGames;

public class Uska : MonoBehaviour
{
	public Rigidbody2D Rig;

	void OnEnable ()
	{
		Rig.velocity = new Vector2 (UnityEngine.Random.Range (-1.55f, 1.55f), UnityEngine.Random.Range (10, 12));
		Rig.angularVelocity = UnityEngine.Random.Range (50, 500);
		PoolManager.Pools ["Baza"].Despawn (this.transform, 2);
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
