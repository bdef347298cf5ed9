/*
 * Thrown from a pool: on enable it is pushed sideways and upward. On touching layer 17, 23 or 28
 * it stops, spawns BombaFire from pool "P" at its position and returns itself to that pool.
 */
using UnityEngine;

public class GranatWrog : MonoBehaviour {

    public Rigidbody2D Rig;
    void OnEnable()
    {
        // k is the local x axis in world space. When unrotated, k.x is 1 and the force is (-200,
        // 100); when turned 180 degrees about y, k.x is -1 and the force is (200, 100).
        Vector3 k = transform.TransformDirection(new Vector3(1, 0, 0));
        Rig.AddForce(new Vector2(-k.x * 200, 100));
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            if (other.gameObject.layer == 17 || other.gameObject.layer == 23 || other.gameObject.layer == 28)
            {
                // Velocity is cleared before despawning, so the next OnEnable adds its force to a
                // body at rest.
                Rig.velocity = Vector2.zero;
                PathologicalGames.PoolManager.Pools["P"].Spawn(Master.instance.BombaFire, transform.position, Quaternion.identity);
                PathologicalGames.PoolManager.Pools["P"].Despawn(transform);
            }
        }
    }
}
