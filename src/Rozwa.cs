/*
 * Breaks layer 23 objects with SpamujSkr and a random Audio_Odlamki clip. Collects layer 18
 * objects by hiding them, spawning CoinParticle from pool "P" and playing Audio_Coin.
 */
using UnityEngine;
using PathologicalGames;

	public class Rozwa : MonoBehaviour {

		public Transform CoinParticle;

		// Use this for initialization
		void Start () 
		{
			// This is copied from Master in Start, so Master.instance must already exist at that
			// point.
			this.CoinParticle=Master.instance.CoinParticle;
		}
		
		void OnTriggerEnter2D(Collider2D other)
		{
			if(other.gameObject.layer==23 )
			{
				
					Master.instance.SpamujSkr(other.transform.position);
					other.gameObject.SetActive(false);
					AudioManager.instance.AudioRandom(Master.instance.Audio_Odlamki[0],Master.instance.Audio_Odlamki[1],Master.instance.Audio_Odlamki[2],1);
			}
				else if(other.gameObject.layer==18 )
				{
						other.gameObject.SetActive(false);
						PoolManager.Pools["P"].Spawn(CoinParticle,other.transform.position ,Quaternion.identity);
						AudioManager.instance.Audio2S(Master.instance.Audio_Coin,Random.Range(0.88f,1.11f),1);
				}
		}
	}
