/*
 * Copies the car's Rigidbody2D velocity into OldVel and OldVelY at every physics step, so other
 * scripts can read the previous step's motion; HitniecieItmem plays the metal crash clip.
 */
using UnityEngine;

public class CarControler : MonoBehaviour {

    public static CarControler instance;
    public Rigidbody2D Rig;
    /// <summary>The velocity of the last physics step.</summary>
    public Vector2 OldVel;
    public float OldVelY;

    void Awake()
    {
        instance = this;
    }
    void FixedUpdate()
    {
        OldVel = Rig.velocity;
        OldVelY = OldVel.y;
    }
    public void HitniecieItmem()
    {
        AudioManager.instance.Audio1S(Master.instance.Audio_MetalCrash1, 1f);
    }
}
