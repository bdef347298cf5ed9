/*
 * A pooled coin pickup. On spawn it is launched upward, and a timed coroutine slows it, blinks it
 * and returns it to pool "P". Touching an object on layer 14 returns it early, adds 20 coins,
 * spawns a particle and plays a sound.
 */
using UnityEngine;
using System.Collections;
public class MONETKA : MonoBehaviour {
    public tk2dSprite Spritewe;
    void OnSpawned()
    {
        rigidbody2D.velocity = new Vector2(0,20f);
        StartCoroutine(Odliczaj());
        // Resets alpha, since a coin collected mid-blink went back to the pool transparent.
        Spritewe.color = new Color(1, 1, 1, 1);
        rigidbody2D.gravityScale = 1.5f;
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == 14)
        {
            // Deactivating stops Odliczaj, so its timed despawn does not run for this spawn.
            gameObject.SetActive(false);
            PathologicalGames.PoolManager.Pools["P"].Despawn(transform);
            Master.instance.Coins += 20;
            PathologicalGames.PoolManager.Pools["P"].Spawn(Master.instance.CoinParticle, transform.position, Quaternion.identity);
            AudioManager.instance.Audio2S(Master.instance.Audio_Coin, Random.Range(0.88f, 1.11f), 1f);
        }
    }

    IEnumerator Odliczaj()
    {
        // It rises for 2 s, then stops and falls at a third of its spawn gravity.
        yield return new WaitForSeconds(2);
        rigidbody2D.velocity = new Vector2(0, 0);
        rigidbody2D.gravityScale =0.5f;
        yield return new WaitForSeconds(5);
        // Three 0.05 s off / 0.1 s on blinks, ending about 7.45 s after spawn.
        Spritewe.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.05f);
        Spritewe.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.1f);
        Spritewe.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.05f);
        Spritewe.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.1f);
        Spritewe.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.05f);
        Spritewe.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.1f);
        PathologicalGames.PoolManager.Pools["P"].Despawn(transform);
    }



	
}
