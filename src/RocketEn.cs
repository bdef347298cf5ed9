/*
 * Flies a pooled rocket along its local x axis with a sine wobble, and blows it up once on contact
 * with layer 14, which takes 2 from Master.instance.Life. OnSpawned resets its state on each spawn
 * and queues its return to the pool after 5 seconds. Update computes the direction, FixedUpdate
 * applies it, and setting TempSpeed to zero stops both.
 */
using UnityEngine;
using PathologicalGames;

public class RocketEn : MonoBehaviour {
	public Rigidbody2D Rig;
	public Transform trans;
	public float speed;
	float TempSpeed;
	public Transform Rakieta;
	public ParticleSystem Part;
	public Transform SprajtObiekt;
	float y;
	Vector3 fwd;
	bool zabita; 
	public BoxCollider2D Kol;
	void Awake ()
	{

		Rig = rigidbody2D;

		trans = transform;
	}
	void OnSpawned()
	{

		TempSpeed=speed;
		// The despawn is queued 5 seconds ahead, so an exploded rocket still goes back to the
		// pool.
		PoolManager.Pools["Baza"].Despawn(trans,5f);
		Part.enableEmission = true;
		Kol.enabled= true;
		zabita = false;
		SprajtObiekt.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () 
	{
		if(TempSpeed>0)
		{

		// y swings between -1 and 1; at y = 1 and speed 10 the unrotated velocity is (10, 1),
		// which tilts Rakieta 10 degrees.
		y = 0+Mathf.Sin(Time.time*20)*1;
		  fwd = trans.TransformDirection(new Vector3(1,y/10,0));
			Rakieta.localEulerAngles=new Vector3(Rakieta.localEulerAngles.x,Rakieta.localEulerAngles.y,Rig.velocity.y*10);
		}
	}
	
	void FixedUpdate()
	{
		Rig.velocity=new Vector2(fwd.x,fwd.y)*TempSpeed;
	}
	void OnTriggerEnter2D (Collider2D other)
	{if(null!=other)
		{
		if(other!=null)
		{
		
		
		
		if(other.gameObject.layer==24||other.gameObject.layer==17)
		{
						
						Master.instance.SpamujSkr(other.transform.position);
						other.gameObject.SetActive(false);
							AudioManager.instance.AudioRandom(Master.instance.Audio_Odlamki[0],Master.instance.Audio_Odlamki[1],Master.instance.Audio_Odlamki[2],1);
					
					}
		
			else if(other.gameObject.layer==14 && zabita==false)
			{
				
				// zabita keeps Life from dropping twice in one spawn; OnSpawned clears it.
				zabita=true;
				Kol.enabled=false;
				TempSpeed=0;
				Part.enableEmission=false;
				Master.instance.Life=Master.instance.Life-2;
				SprajtObiekt.gameObject.SetActive(false);
					AudioManager.instance.Audio4S(Master.instance.Audio_Explo,Random.Range(0.89f,1.23f));
				Master.instance.MiejsceBoom=trans.position;
				PoolManager.Pools["P"].Spawn(Master.instance.PartikleBomba,trans.position,Quaternion.identity) ;
				
				}
			}
		}
	}
}
