using UnityEngine;
using PathologicalGames;

/// <summary>
/// The hero: walks along kierunek unless stopped, fires the bullet of weapon n from Lufa, and frees
/// a captive that he touches.
/// </summary>
public class PlayerClass : MonoBehaviour {

    public static PlayerClass instance;
    public int RodzajBroni;
    public int kierunek = 1;
    public bool Stop;
    public bool grounded;
    public float Predkosc = 4f;
    public Transform Lufa;
    public Transform[] Pociski;

    void Awake()
    {
        instance = this;
    }
    void FixedUpdate()
    {
        if (!Stop)
        {
            rigidbody2D.velocity = new Vector2(kierunek * Predkosc, rigidbody2D.velocity.y);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        Wiezien w = other.GetComponent<Wiezien>();
        if (w != null && !w.uwolniony)
        {
            w.Uwolniony();
        }
    }
    void Strzel(int n)
    {
        PoolManager.Pools["P"].Spawn(Pociski[n], Lufa.position, Lufa.rotation);
        AudioManager.instance.Audio1S(Master.instance.Audio_ShotSmall, 1f);
    }
    public void Fire0() { Strzel(0); }
    public void Fire1() { Strzel(1); }
    public void Fire2() { Strzel(2); }
    public void Fire3() { Strzel(3); }
    public void Fire4() { Strzel(4); }
    public void Fire5() { Strzel(5); }
}
