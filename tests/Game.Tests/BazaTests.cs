/*
 * Runs the base-level scripts inside the fake scene from Scena and checks what they do over time.
 * Each test builds its objects inactive with Nowy, fills their fields, activates them, then moves
 * time forward with Engine.Run. Contacts come from Trigger or SendMessage, and the results are
 * read back as positions, Master counters, active copies counted with Ile and playing clips found
 * with Gra. Ufo, Swipes and Uwieziony set up the scenes that several tests share.
 */
using System;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance of the class for every test, so Scena's constructor resets the engine
/// and rebuilds the singletons each time.
/// </summary>
public class BazaTests : Scena
{
    [Fact]
    public void DoorsTakeHeroUp()
    {
        // The door component stays inactive until all four door transforms are set, along with the
        // one sprite that fills every sprite field.
        StartDrzwi d = Nowy<StartDrzwi>("Drzwi");
        Transform[] t = Enumerable.Range(0, 4).Select(i => new GameObject("D").transform).ToArray();
        d.drzwiL = t[0]; d.drzwiR = t[1]; d.drzwiGoraL = t[2]; d.drzwiGoraR = t[3];
        d.drzwiLSpr = d.drzwiRSpr = d.drzwiGoraLSpr = d.drzwiGoraRSpr = Nowy<tk2dSprite>("S");
        d.celGora = new GameObject("Gora").transform;
        d.celGora.position = new Vector3(3, 8, 0);
        d.gameObject.SetActive(true);
        // Scena leaves the hero stopped, so the flag is cleared here to show that the door contact
        // is what sets it again.
        Hero.Stop = false;
        Engine.Run(0.02f);
        // The first contact freezes the hero: Stop is set, kierunek is 0 and velocity is zero.
        Trigger(d, Hero.gameObject);
        Assert.True(Hero.Stop);
        Assert.Equal(0, Hero.kierunek);
        Assert.Equal(Vector2.zero, Hero.rigidbody2D.velocity);
        // After about a third of a second the lower pair has slid to local x -2 and +2, checked to
        // one decimal.
        Engine.Run(0.32f);
        Assert.Equal(-2, t[0].localPosition.x, 1);
        Assert.Equal(2, t[1].localPosition.x, 1);
        // A second contact shuts the lower doors within 0.4 s and puts the hero exactly on celGora
        // while he is still stopped.
        Trigger(d, Hero.gameObject);
        Engine.Run(0.4f);
        Assert.Equal(0, t[0].localPosition.x);
        Assert.Equal(d.celGora.position, Hero.transform.position);
        Assert.True(Hero.Stop);
        // A further 0.6 s releases the hero leftward at 4 units per second with all four doors
        // shut. At that point two sources are still playing the open clip and one is playing the
        // close clip.
        Engine.Run(0.6f);
        Assert.Equal(-1, Hero.kierunek);
        Assert.Equal(new Vector2(-4, 0), Hero.rigidbody2D.velocity);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, t.Select(x => x.localPosition.x));
        Assert.Equal(2, Gra(M.Audio_DoorOpen).Length);
        Assert.Single(Gra(M.Audio_DoorClode));
    }

    [Fact]
    public void TutorialLabelFollowsTarget()
    {
        UIBazaTut t = Nowy<UIBazaTut>("Tut");
        t.Kont = new GameObject("Kont").transform;
        t.Target = new GameObject("Cel").transform;
        // The target sits at (2, 1) and the orthographic size is 1, which should put the label at
        // (0.6, 0.2). The label's own z of 4 is kept.
        t.Target.position = new Vector3(2, 1, 0);
        t.transform.position = new Vector3(0, 0, 4);
        M.UICAm.orthographicSize = 1;
        t.gameObject.SetActive(true);
        Engine.Run(0.02f);
        Assert.Equal(new Vector3(0.6f, 0.2f, 4), t.transform.position);
        // A zoom of 7 hides the Kont child and a zoom of 6 shows it again.
        CameraT.instance.Przyblizenie = 7;
        Engine.Run(0.02f);
        Assert.False(t.Kont.gameObject.activeSelf);
        CameraT.instance.Przyblizenie = 6;
        Engine.Run(0.02f);
        Assert.True(t.Kont.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds a UfoRay prefab with its line sprite, its start and finish points as children, and a
    /// detector on the same object. Both layer masks are set to layer 14, the layer Scena puts the
    /// hero and car on. The car gets a collider, a copy is spawned from pool P at height 10, and
    /// one second is run. The spawned copy is returned, not the prefab, which stays inactive.
    /// </summary>
    UfoRay Ufo()
    {
        UfoRay u = Nowy<UfoRay>("Ufo");
        u.RotFloat = 0;
        u.Linia = Nowy<tk2dSprite>("Linia");
        u.PozStart = new GameObject("Start").transform;
        u.FinishPunkt = new GameObject("Koniec").transform;
        u.PozStart.parent = u.FinishPunkt.parent = u.transform;
        u.LayerCelWidzi = 1 << 14;
        u.UfoSkrawki = Nowy<Rigidbody2D>("Skrawki").transform;
        UfoWykrywacz w = u.gameObject.AddComponent<UfoWykrywacz>();
        w.UfoSkr = u;
        w.MaskaWidzi = 1 << 14;
        Car.gameObject.AddComponent<BoxCollider2D>();
        u = PoolManager.Pools["P"].Spawn(u.transform, new Vector3(0, 10, 0), Quaternion.identity).GetComponent<UfoRay>();
        Engine.Run(1);
        return u;
    }

    /// <summary>
    /// One round is two downward swipes followed by a touch-up. The tests compare three rounds with
    /// four.
    /// </summary>
    void Swipes(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EasyTouch.RaiseSwipe(EasyTouch.SwipeType.Down);
            EasyTouch.RaiseSwipe(EasyTouch.SwipeType.Down);
            EasyTouch.RaiseTouchUp();
        }
    }

    [Fact]
    public void UfoPullsCarUp()
    {
        UfoRay u = Ufo();
        Assert.Equal(0, Car.transform.position.y);
        Car.Rig.mass = 5;
        // OnBecameVisible is sent by hand because nothing renders in the test engine.
        u.gameObject.SendMessage("OnBecameVisible");
        Engine.Run(0.02f);
        // Three rounds are too few to break free. After 4.5 s the car, at mass 5, has been lifted
        // above y 8, one life of the seven is lost and the pull sound plays once.
        Swipes(3);
        Engine.Run(4.5f);
        Assert.True(Car.transform.position.y > 8);
        Assert.Equal(6, M.Life);
        Assert.Single(Gra(M.Audio_UfoWciaga));
    }

    [Fact]
    public void UfoSwipedOffOrRammed()
    {
        UfoRay u = Ufo();
        u.gameObject.SendMessage("OnBecameVisible");
        Engine.Run(0.02f);
        // Four rounds end the pull within 1.5 s and life stays at 7.
        Swipes(4);
        Engine.Run(1.5f);
        Assert.False(u.Wciagam);
        Assert.Equal(7, M.Life);
        // At mass 2 the breaking point lies between these two speeds. An upward speed of 17.9 only
        // plays the metal crash.
        Car.Rig.mass = 2;
        Car.Rig.velocity = new Vector2(0, 17.9f);
        Engine.Run(0.02f);
        u.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Car.gameObject, Vector2.zero));
        Assert.True(u.gameObject.activeSelf);
        Assert.Single(Gra(M.Audio_MetalCrash1));
        // An upward speed of 18.1 destroys the UFO. It leaves one Skrawki and one Bonus copy, sets
        // MiejsceBoom to the UFO's position, gives a bonus score of 20 and plays the explosion.
        Car.Rig.velocity = new Vector2(0, 18.1f);
        Engine.Run(0.02f);
        u.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Car.gameObject, Vector2.zero));
        Assert.False(u.gameObject.activeSelf);
        Assert.Equal(1, Ile("Skrawki"));
        Assert.Equal(u.transform.position, M.MiejsceBoom);
        Assert.Equal(1, Ile("Bonus"));
        Assert.Equal(20, M.Bonus_Score);
        Assert.Single(Gra(M.Audio_Explo));
    }

    /// <summary>
    /// Spawns the spawner prefab from the Baza pool and takes the last active Wiezien as the
    /// captive that spawn produced.
    /// </summary>
    Wiezien Uwieziony(Transform spam)
    {
        Spawn(spam, "Baza");
        return Aktywne<Wiezien>().Last();
    }

    [Fact]
    public void CaptivesFreedOrPutAway()
    {
        Baza b = Nowy<Baza>("Baza");
        Org o = Nowy<Org>("Org");
        o.Jezyki = new[] { new TextAsset("a") };
        o.Fonty = new[] { Nowy<UIFont>("F") };
        Wiezien w = Nowy<Wiezien>("Wiezien");
        // Every array field of the captive gets an empty array of its element type, so none of
        // them is null when copies wake.
        foreach (var f in typeof(Wiezien).GetFields().Where(f => f.FieldType.IsArray))
            f.SetValue(w, Array.CreateInstance(f.FieldType.GetElementType(), 0));
        w.gameObject.AddComponent<Rigidbody2D>();
        w.Anim = w.gameObject.AddComponent<Animator>();
        w.Oczka = new GameObject("Oczka");
        w.Kobieta = true;
        UIBazaTut tut = Nowy<UIBazaTut>("Tut");
        tut.Kont = new GameObject("Kont").transform;
        tut.Kont.parent = tut.transform;
        LewelSpawn.instance.Wiezniowie = new[] { w.transform };
        LewelSpawn.instance.MebleWiezien = new[] { Nowy<Transform>("Mebel") };
        // The tutorial list holds a null entry next to the real tutorial prefab.
        LewelSpawn.instance.BazaTut = new[] { null, tut.transform };
        WiezienSpam s = Nowy<WiezienSpam>("Spam");
        s.SpamWiez = new GameObject("A").transform;
        s.SpamMebel = new GameObject("B").transform;
        s.SpamWiez.position = new Vector3(3, 0, 0);
        s.SpamMebel.position = new Vector3(6, 0, 0);
        b.gameObject.SetActive(true);
        o.gameObject.SetActive(true);
        // The captive appears at the spawner's SpamWiez point (3, 0, 0), the furniture at
        // SpamMebel (6, 0, 0), and the tutorial points at the captive.
        Wiezien a = Uwieziony(s.transform);
        Assert.Equal(new Vector3(3, 0, 0), a.transform.position);
        Assert.Equal(new Vector3(6, 0, 0), Aktywne<Transform>().Single(x => x.name == "Mebel").position);
        Assert.Equal(a.transform, Aktywne<UIBazaTut>().Single().Target);
        // The hero touches the captive twice, yet the rescued-ladies count ends at 1. She plays
        // the freed animation and the tutorial copy is gone.
        Trigger(Hero, a.gameObject);
        Trigger(Hero, a.gameObject);
        Assert.True(a.uwolniony);
        Assert.Equal("wiezien_uwolniony", a.Anim.lastPlayed);
        Assert.Equal(1, StoreManager.instance.IleUratowLadies);
        Assert.Equal(0, Ile("Tut"));
        // The 20-coin pickup appears between 1.5 s and 1.7 s after the rescue, and the captive is
        // deactivated by then.
        Engine.Run(1.5f);
        Assert.Equal(0, Ile("Coin20"));
        Engine.Run(0.2f);
        Assert.Equal(1, Ile("Coin20"));
        Assert.False(a.gameObject.activeSelf);
        // At level 1 no tutorial is spawned, and freeing a male captive leaves the ladies count
        // unchanged.
        o.LewelAchieved = 1;
        Wiezien c = Uwieziony(s.transform);
        Assert.Equal(0, Ile("Tut"));
        c.Kobieta = false;
        Trigger(Hero, c.gameObject);
        Assert.Equal(1, StoreManager.instance.IleUratowLadies);
        // Back at level 0, deactivating the base also deactivates its captive and leaves no
        // tutorial active.
        o.LewelAchieved = 0;
        c = Uwieziony(s.transform);
        b.gameObject.SetActive(false);
        Assert.False(c.gameObject.activeSelf);
        Assert.Equal(0, Ile("Tut"));
    }
}
