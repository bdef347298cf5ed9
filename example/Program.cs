// The host's part, as the scene file and the Play button would do it: builds the scene that the scripts
// expect, plays a few seconds of frames with a coin landing on the car and a fire patch touching it, and
// prints the coins and hearts as they change.
using System;
using PathologicalGames;
using UnityEngine;

static class Program
{
    static T Nowy<T>(string nazwa, int layer = 0) where T : Component, new()
    {
        GameObject g = new GameObject(nazwa);
        g.layer = layer;
        g.SetActive(false);
        return typeof(T) == typeof(Transform) ? g.transform as T : g.AddComponent<T>();
    }

    /// <summary>
    /// Three objects with one AudioSource each, one array per AudioManager channel.
    /// </summary>
    static GameObject[] Zrodla()
    {
        GameObject[] z = new GameObject[3];
        for (int i = 0; i < 3; i++) (z[i] = new GameObject("Zrodlo")).AddComponent<AudioSource>();
        return z;
    }

    static void Main()
    {
        // The scripts look pools up by name in PoolManager.Pools, and a missing name throws
        // KeyNotFoundException, so all three must exist before any Spawn.
        foreach (string p in new[] { "P", "UI", "Baza" }) PoolManager.Create(p);

        Master m = Nowy<Master>("Master");
        // Fills every public Transform and AudioClip field of Master with an object named after
        // the field, so that spawns and sounds never meet null. Array fields such as Utitiles and
        // Audio_Odlamki have other types and stay null.
        foreach (System.Reflection.FieldInfo f in typeof(Master).GetFields())
        {
            if (f.FieldType == typeof(Transform)) f.SetValue(m, Nowy<Transform>(f.Name));
            if (f.FieldType == typeof(AudioClip)) f.SetValue(m, new AudioClip { name = f.Name });
        }
        m.WorldCam = new GameObject("WorldCam").AddComponent<Camera>();
        m.UICAm = new GameObject("UICam").AddComponent<Camera>();

        Org org = Nowy<Org>("Org");
        // Org.Awake splits the chosen text into lines, so Teksty[0] is the coins label and
        // Teksty[1] the hearts label. With no saved "Jezyk" the index is 0, the first asset.
        org.Jezyki = new[] { new TextAsset("Monety\nSerca"), new TextAsset("Coins\nHearts") };
        org.Fonty = new[] { Nowy<UIFont>("Font0"), Nowy<UIFont>("Font1") };

        AudioManager audio = Nowy<AudioManager>("AudioManager");
        audio.Audio1 = Zrodla(); audio.Audio2 = Zrodla(); audio.Audio3 = Zrodla(); audio.Audio4 = Zrodla();

        StoreManager store = Nowy<StoreManager>("StoreManager");
        // Entry 5 is the hearts level, according to StoreManager's comment.
        store.UpgrateItems = new int[] { 0, 0, 0, 0, 0, 6 };
        Lives lives = Nowy<Lives>("Lives");
        lives.SercaSpr = new UISprite[7];
        for (int i = 0; i < 7; i++) lives.SercaSpr[i] = Nowy<UISprite>("Serce" + i);

        PlayerClass hero = Nowy<PlayerClass>("Bohater", 14);
        hero.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        // CameraT follows Master.Player, and SpamujPrzySamoch moves and shows Bohater, so both
        // point at the hero.
        m.Player = hero.transform;
        m.Bohater = hero.gameObject;

        CarControler car = Nowy<CarControler>("Auto", 14);
        // Rig must be set before activation, because CarControler.FixedUpdate reads Rig.velocity
        // at every physics step.
        car.Rig = car.gameObject.AddComponent<Rigidbody2D>();
        car.Rig.gravityScale = 0;
        car.gameObject.AddComponent<BoxCollider2D>();

        // The coin and the fire patch, as prefabs.
        MONETKA coin = Nowy<MONETKA>("Moneta");
        coin.gameObject.AddComponent<Rigidbody2D>();
        coin.Spritewe = coin.gameObject.AddComponent<tk2dSprite>();
        Fire fire = Nowy<Fire>("Ogien");
        fire.Kol = fire.gameObject.AddComponent<CircleCollider2D>();
        fire.Partikle = fire.gameObject.AddComponent<ParticleSystem>();
        FireTriger triger = fire.gameObject.AddComponent<FireTriger>();
        triger.FireSkr = fire;
        triger.kol = fire.Kol;

        // Activation runs Awake in this order, so Master.instance exists before the other scripts
        // start. The coin and fire prefabs are left inactive; the game only uses their spawned
        // copies.
        foreach (Component c in new Component[] { m, org, audio, store, lives, hero, car, Nowy<LewelSpawn>("LewelSpawn"), Nowy<CameraT>("CameraT") })
            c.gameObject.SetActive(true);

        // Starting at -1 means the first frame always differs, so the starting values print.
        int monety = -1;
        float serca = -1;
        // 200 single frames: Run(0.02f) gives round(0.02 / 0.02) = 1 frame, so the run lasts 4 s
        // of game time.
        for (int klatka = 0; klatka < 200; klatka++)
        {
            if (klatka == 20)
            {
                Transform t = PoolManager.Pools["P"].Spawn(coin.transform, car.transform.position, Quaternion.identity);
                // Physics would send this message when the coin lands; here it is sent by hand,
                // with the car as the other body.
                t.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(car.gameObject, Vector2.zero));
            }
            // The fire patch spawns twice, so the car is touched at about 1.2 s and again at 2.4
            // s.
            if (klatka == 60 || klatka == 120)
            {
                Transform t = PoolManager.Pools["P"].Spawn(fire.transform, car.transform.position, Quaternion.identity);
                t.gameObject.SendMessage("OnTriggerEnter2D", car.GetComponent<BoxCollider2D>());
            }
            Engine.Run(0.02f);
            // Life is compared exactly, so any change at all prints a line.
            if (m.Coins != monety || m.Life != serca)
            {
                monety = m.Coins;
                serca = m.Life;
                // Time, then each label with its value; hearts are shown to two decimals.
                Console.WriteLine("{0,5:F2} s  {1}: {2}  {3}: {4:F2}", Time.time, org.Teksty[0], monety, org.Teksty[1], serca);
            }
        }
    }
}
