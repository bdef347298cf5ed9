using System.Linq;
using System.Reflection;
using PathologicalGames;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for one test: a fresh scene with the singletons the scripts expect, objects built
/// inactive and wired before they wake, and ways to read what a run spawned and played.
/// </summary>
public abstract class Scena
{
    protected Master M;
    protected AudioManager Audio;
    protected CarControler Car;
    protected PlayerClass Hero;

    /// <summary>Master with a prefab named after each of its prefab fields and a clip after each clip
    /// field, AudioManager with three sources a group, seven full hearts, LewelSpawn, StoreManager,
    /// CameraT, both cameras, the hero and the car (layer 14, no gravity), the pools P, UI and Baza;
    /// one frame run.</summary>
    protected Scena()
    {
        Engine.Reset();
        foreach (string p in new[] { "P", "UI", "Baza" }) PoolManager.Create(p);
        M = Nowy<Master>("Master");
        foreach (FieldInfo f in typeof(Master).GetFields())
        {
            if (f.FieldType == typeof(Transform)) f.SetValue(M, Nowy<Transform>(f.Name));
            if (f.FieldType == typeof(AudioClip)) f.SetValue(M, new AudioClip { name = f.Name });
        }
        M.Audio_Odlamki = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        M.WorldCam = Nowy<Camera>("WorldCam");
        M.UICAm = Nowy<Camera>("UICam");
        M.WorldCam.gameObject.SetActive(true);
        M.UICAm.gameObject.SetActive(true);
        Audio = Nowy<AudioManager>("Audio");
        Audio.Audio1 = Zrodla(); Audio.Audio2 = Zrodla(); Audio.Audio3 = Zrodla(); Audio.Audio4 = Zrodla();
        StoreManager s = Nowy<StoreManager>("Store");
        s.UpgrateItems = new int[] { 0, 0, 0, 0, 0, 6 };
        Lives l = Nowy<Lives>("Lives");
        l.SercaSpr = Enumerable.Range(0, 7).Select(i => Nowy<UISprite>("Serce")).ToArray();
        Hero = Nowy<PlayerClass>("Hero", 14);
        Hero.Stop = true;
        Hero.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        M.Player = Hero.transform;
        M.Bohater = Hero.gameObject;
        Car = Nowy<CarControler>("Car", 14);
        Car.Rig = Car.gameObject.AddComponent<Rigidbody2D>();
        Car.Rig.gravityScale = 0;
        foreach (MonoBehaviour mb in new MonoBehaviour[] { M, Audio, Car, Hero, l, s, Nowy<LewelSpawn>("LewelSpawn"), Nowy<CameraT>("CameraT") })
            mb.gameObject.SetActive(true);
        Engine.Run(0.02f);
    }

    GameObject[] Zrodla()
    {
        return Enumerable.Range(0, 3).Select(i => { GameObject g = new GameObject("Zrodlo"); g.AddComponent<AudioSource>(); return g; }).ToArray();
    }

    /// <summary>A new inactive object on that layer with the component: wire it, then SetActive(true)
    /// or use it as a prefab.</summary>
    protected static T Nowy<T>(string nazwa, int layer = 0) where T : Component, new()
    {
        GameObject g = new GameObject(nazwa);
        g.layer = layer;
        g.SetActive(false);
        return typeof(T) == typeof(Transform) ? g.transform as T : g.AddComponent<T>();
    }

    /// <summary>A new active object on that layer.</summary>
    protected static GameObject Obiekt(int layer)
    {
        return new GameObject("Obiekt") { layer = layer };
    }

    /// <summary>A new active object under rodzic, at local x.</summary>
    protected static GameObject Dziecko(Component rodzic, float x = 0)
    {
        GameObject g = new GameObject("Dziecko");
        g.transform.parent = rodzic.transform;
        g.transform.localPosition = new Vector3(x, 0, 0);
        return g;
    }

    /// <summary>A strike rocket prefab with no gravity, its trail and its sprite.</summary>
    protected static StrikeRocket Rakieta()
    {
        StrikeRocket r = Nowy<StrikeRocket>("Rakieta");
        r.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        r.trail = r.gameObject.AddComponent<TrailRenderer>();
        r.Spritee = Dziecko(r);
        return r;
    }

    /// <summary>A copy of the prefab from that pool at the origin, turned by obrot about z.</summary>
    protected static Transform Spawn(Component prefab, string pool = "P", float obrot = 0)
    {
        return PoolManager.Pools[pool].Spawn(prefab.transform, Vector3.zero, Quaternion.Euler(0, 0, obrot));
    }

    /// <summary>The active behaviours of that type.</summary>
    protected static T[] Aktywne<T>()
    {
        return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
    }

    /// <summary>How many active objects have that name: a prefab's spawned copies, as prefabs stay inactive.</summary>
    protected static int Ile(string nazwa)
    {
        return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == nazwa);
    }

    /// <summary>The sources of all groups that are playing the clip.</summary>
    protected AudioSource[] Gra(AudioClip clip)
    {
        return Audio.Audio1.Concat(Audio.Audio2).Concat(Audio.Audio3).Concat(Audio.Audio4)
            .Select(g => g.audio).Where(a => a.isPlaying && a.clip == clip).ToArray();
    }

    /// <summary>Delivers a trigger contact with that object, as the physics would.</summary>
    protected static void Trigger(Component cel, GameObject inny)
    {
        Collider2D k = inny.GetComponent<Collider2D>() ?? inny.AddComponent<BoxCollider2D>();
        cel.gameObject.SendMessage("OnTriggerEnter2D", k);
    }
}
