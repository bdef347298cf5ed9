/*
 * A pooled rocket that flies along its local X axis until it touches a layer-28 collider. It then
 * plays the explosion effects and returns itself to pool "P" after 0.7 s. OnSpawned and
 * OnDespawned reset the trail so a reused rocket starts with an empty trail.
 */
using UnityEngine;
using System.Collections;

public class StrikeRocket : MonoBehaviour
{

    public Transform trans;
    public Rigidbody2D Rig;
	public float Speed = 50f;    // Speed that the projectile moves forwards
	public LayerMask LayeryDoRozw;
    public TrailRenderer trail;
    public GameObject Spritee;

	void Awake()
	{
        trans = transform;
        Rig = rigidbody2D;
	}
	
	//  Executes every physic frame so movement is not hindered by slow updates.
	void FixedUpdate() 
	{
		// The velocity is set again on every physics step, so the rocket keeps a constant speed
		// along its rotated X axis. It keeps moving during Koniec's wait.
		Vector3 forward = trans.TransformDirection( new Vector3( 1,0,0) );
		Rig.velocity = new Vector2( forward.x, forward.y ) * Speed;
	}

	void OnEnable()
	{
        AudioManager.instance.Audio3S(Master.instance.Audio_RocketPfiuu, Random.Range(0.87f, 1.22f), 1);
        trail.enabled = true;
	}
    /// <summary>
    /// The trail's time is set back to 0.7 one frame after the spawn.
    /// </summary>
    IEnumerator PoczChw()
    {
        yield return null;
        trail.time = 0.7f;
    }
	void OnSpawned()
	{
        // A time of 0 drops the old trail points, so no streak is drawn from the rocket's previous
        // position.
        trail.time = 0;
        StartCoroutine(PoczChw());
		Spritee.gameObject.SetActive( true );
	}
	void OnTriggerEnter2D( Collider2D other )
	{
		// Koniec hides Spritee, so this check lets the explosion run only once per spawn.
		if( other != null && other.gameObject.layer == 28 && Spritee.activeSelf)
		{
			StartCoroutine( Koniec() );
		}
	}

	IEnumerator Koniec()
	{
        Spritee.gameObject.SetActive( false );
        AudioManager.instance.Audio4S(Master.instance.Audio_Explo, Random.Range(0.89f, 1.23f ));
		Master.BezZwolnienia = true;
        Master.instance.MiejsceBoom = trans.position;
        PathologicalGames.PoolManager.Pools["P"].Spawn(Master.instance.Bomba, trans.position, Quaternion.identity);
		CameraT.instance.Shake( Random.Range( 0.5f, 1.7f ), 0.6f );
        PathologicalGames.PoolManager.Pools["P"].Spawn(Master.instance.PartikleDymPuff, trans.position, Quaternion.identity);
        AudioManager.instance.Audio4S(Master.instance.Audio_Explo, Random.Range(0.39f, 0.73f));

		// The rocket is despawned 0.7 s after the hit.
		yield return new WaitForSeconds( 0.7f );
		PathologicalGames.PoolManager.Pools["P"].Despawn( transform );
	}
	void OnDespawned()
	{
        trail.time = 0;
	}
}
