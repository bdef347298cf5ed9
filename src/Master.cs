/*
 * Other scripts reach this hub through the static instance set in Awake. Life is not stored here:
 * it reads and writes Lives.instance.Live, so Lives must have woken first. Spawning goes through
 * the pools named "P" and "UI", which must already exist. Pauza and Koniec steer the global
 * Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// The run's hub: the prefabs and clips that the scene wires, the coins, the enemies alive, and the
/// hero's life, whose loss raises getHit.
/// </summary>
public class Master : MonoBehaviour {

    public static Master instance;
    public delegate void GetHit();
    /// <summary>
    /// The event is static, so its handlers belong to the class and not to one Master object.
    /// </summary>
    public static event GetHit getHit;
    public delegate void Strzal(bool isFire);
    public static event Strzal Fire;
    public static bool BezZwolnienia;

    public Transform StikeRocket, FirePref, BombaFire, CoinParticle, PartikleBomba, Bomba, PartikleDymPuff, PartikleOdlamki, Coin20, Bonus;
    public Transform[] Utitiles;
    public AudioClip Audio_GunReload, Audio_Molotow, Audio_WhipDown, Gun_Rocket, Audio_ShotSmall, Audio_Coin, Audio_Explo;
    public AudioClip Audio_DoorOpen, Audio_DoorClode, Audio_RocketPfiuu, Audio_MetalCrash1, Audio_UfoWciaga;
    public AudioClip Audio_Danke_Babka, Audio_Danke_Facet, Audio_Success, Audio_POP, Audio_Click;
    public AudioClip[] Audio_Odlamki;
    public Camera WorldCam;
    public Camera UICAm;
    public Transform Player;
    public GameObject Bohater;

    public int Coins;
    public List<Transform> EnemyList = new List<Transform>();
    public Color KolorSkrawkow;
    public Vector3 MiejsceBoom;
    public float Bonus_Score;
    public Vector3 BonusPozycja;

    public float Life
    {
        get { return Lives.instance.Live; }
        set
        {
            // The old value is taken before it is overwritten. For example, 3 to 2.5 raises
            // getHit, while 3 to 3 or 3 to 4 does not.
            bool mniej = value < Lives.instance.Live;
            Lives.instance.Live = value;
            if (mniej && getHit != null)
            {
                getHit();
            }
        }
    }

    void Awake()
    {
        instance = this;
    }
    public void isFire()
    {
        if (Fire != null)
        {
            // Always passes true.
            Fire(true);
        }
    }
    public void SpamujSkr(Vector3 poz)
    {
        PoolManager.Pools["P"].Spawn(PartikleOdlamki, poz, Quaternion.identity);
    }
    public void Bonus1Ff(int nagroda, Vector3 poz)
    {
        // These are stored before the spawn, so they are already set when Spawn sends OnSpawned to
        // the popup.
        Bonus_Score = nagroda;
        BonusPozycja = poz;
        PoolManager.Pools["UI"].Spawn(Bonus, poz, Quaternion.identity);
    }
    public void FireUtitiles(int id)
    {
        // id must index Utitiles.
        PoolManager.Pools["P"].Spawn(Utitiles[id], Player.position, Quaternion.identity);
    }
    public void PowerUp(string nazwa)
    {
        // Spawns every utility with a matching name, so two with the same name spawn twice, and an
        // unknown name spawns nothing.
        foreach (Transform u in Utitiles)
        {
            if (u.name == nazwa)
            {
                PoolManager.Pools["P"].Spawn(u, Player.position, Quaternion.identity);
            }
        }
    }
    /// <summary>The animation event of the hero getting out by the car: he appears there the next frame.</summary>
    public IEnumerator SpamujPrzySamoch()
    {
        // Waits one frame before moving the hero to the car and activating him.
        yield return null;
        Bohater.transform.position = CarControler.instance.transform.position;
        Bohater.SetActive(true);
    }
    public void BtnClick()
    {
        AudioManager.instance.Audio2S(Audio_Click, 1f, 1f);
    }
    public void Pauza()
    {
        // Only exactly 1 and exactly 0 swap with each other; any other scale, such as 0.5, stays
        // as it is.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
        }
        else if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
    }
    public void Koniec()
    {
        // Without this, a paused game would load level 0 with time still stopped.
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    public void ZamknijOkna()
    {
        // FindObjectsOfType returns only active objects, so only open windows are closed.
        foreach (Window w in FindObjectsOfType(typeof(Window)))
        {
            w.Close();
        }
        foreach (WinLAnguage w in FindObjectsOfType(typeof(WinLAnguage)))
        {
            w.Close();
        }
    }
}
