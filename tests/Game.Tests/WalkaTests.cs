/*
 * Exercises weapon and hazard behaviours against a simulated clock. Each test builds components
 * with the Scena helpers and fills in the fields the behaviour reads. It then advances time with
 * Engine.Run, fires trigger contacts, and checks spawn counts, active flags, audio and camera
 * state. Run durations add up within a test, so each timed assertion depends on the total elapsed
 * time so far.
 */
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class WalkaTests : Scena
{
    /// <summary>
    /// Activates the game object of every given component, for objects a test drives directly
    /// instead of spawning.
    /// </summary>
    static void Wlacz(params Component[] c)
    {
        foreach (Component k in c) k.gameObject.SetActive(true);
    }

    [Fact]
    public void AirStrikeVolley()
    {
        AirStrike a = Nowy<AirStrike>("Strike");
        a.gameObject.AddComponent<AudioSource>();
        // Three spawner children are built with the values 0, 1 and 2, so each rocket's x position
        // shows which spawner launched it.
        a.Spamery = new[] { 0, 1, 2 }.Select(x => Dziecko(a, x).transform).ToArray();
        Transform s = Spawn(a);
        // At 0.15 s the strike has started its sound, widened the camera to size 15, and launched
        // one rocket.
        Engine.Run(0.15f);
        Assert.True(s.audio.isPlaying);
        Assert.Equal(15, M.WorldCam.orthographicSize);
        Assert.Equal(1, Ile("StikeRocket"));
        Engine.Run(0.6f);
        // At 0.75 s seven rockets exist, and their x values 0120120 show that the spawners are
        // used in turn and wrap back to the first.
        Assert.Equal("0120120", string.Concat(Aktywne<Transform>().Where(t => t.name == "StikeRocket").Select(t => t.position.x)));
        // At 2.65 s the strike is still active. By 2.75 s it has deactivated itself and the camera
        // size has returned to 5.
        Engine.Run(1.9f);
        Assert.True(s.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.Equal(5, M.WorldCam.orthographicSize);
        Assert.False(s.gameObject.activeSelf);
    }

    [Fact]
    public void StrikeRocketExplodesOnce()
    {
        // The third argument, 90, is the spawn rotation. The rocket is expected to fly straight up
        // at 50 units per second.
        Transform s = Spawn(Rakieta(), "P", 90);
        Engine.Run(0.1f);
        Assert.Equal(new Vector2(0, 50), s.rigidbody2D.velocity);
        // Contact with Obiekt(0) must not explode the rocket. Contact with Obiekt(28) must explode
        // it, and a second such contact 0.02 s later must not add another bomb.
        Trigger(s, Obiekt(0));
        Assert.Equal(0, Ile("Bomba"));
        Trigger(s, Obiekt(28));
        Engine.Run(0.02f);
        Trigger(s, Obiekt(28));
        Assert.Equal(1, Ile("Bomba"));
        Assert.Equal(1, Ile("PartikleDymPuff"));
        // A nonzero camera x after the explosion shows that the camera has been shaken.
        Assert.NotEqual(0, M.WorldCam.transform.position.x);
        // The rocket is still active at 0.72 s and inactive by 0.82 s.
        Engine.Run(0.6f);
        Assert.True(s.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.False(s.gameObject.activeSelf);
    }

    [Fact]
    public void GrenadeFire()
    {
        GranatWrog g = Nowy<GranatWrog>("Granat");
        g.Rig = g.gameObject.AddComponent<Rigidbody2D>();
        // The fire-bomb and fire prefabs get the components and fields that their pooled copies
        // need to run.
        BobaFire b = M.BombaFire.gameObject.AddComponent<BobaFire>();
        b.trans = b.transform;
        b.timee = 5;
        b.pozycje = new List<Vector2>();
        Fire f = M.FirePref.gameObject.AddComponent<Fire>();
        f.Partikle = f.gameObject.AddComponent<ParticleSystem>();
        FireTriger t = f.gameObject.AddComponent<FireTriger>();
        t.FireSkr = f;
        t.kol = f.Kol = f.gameObject.AddComponent<CircleCollider2D>();
        Transform s = Spawn(g);
        // Obiekt(0) does not set the grenade off. Obiekt(17) deactivates it and leaves exactly one
        // active fire bomb.
        Trigger(s, Obiekt(0));
        Assert.Equal(0, Ile("BombaFire"));
        Trigger(s, Obiekt(17));
        Assert.False(s.gameObject.activeSelf);
        BobaFire bomba = Aktywne<BobaFire>().Single();
        GameObject kawalek = Obiekt(17);
        // Repeated contacts at the same position create only one fire. Moving the object to
        // Vector3.up creates a second one, so fires are spawned per distinct position.
        Trigger(bomba, kawalek);
        Trigger(bomba, kawalek);
        kawalek.transform.position = Vector3.up;
        Trigger(bomba, kawalek);
        FireTriger[] ogien = Aktywne<FireTriger>();
        Assert.Equal(2, ogien.Length);
        Wrog w = Nowy<Wrog>("Wrog", 22);
        w.Zycie = 5;
        // An enemy with zbity set takes no burn damage. Once zbity is cleared, one contact lowers
        // Zycie from 5 to 3.
        w.zbity = true;
        Trigger(ogien[1], w.gameObject);
        w.zbity = false;
        Trigger(ogien[1], w.gameObject);
        Assert.Equal(3, w.Zycie);
        Trigger(ogien[0], Car.gameObject);
        Assert.Equal(6.85f, M.Life, 4);
        // The fire collider is off at 0.78 s and on again at 0.82 s, so burning switches the
        // collider on and off over time.
        Engine.Run(0.78f);
        Assert.False(ogien[0].kol.enabled);
        Engine.Run(0.04f);
        Assert.True(ogien[0].kol.enabled);
        Engine.Run(0.9f);
        Trigger(ogien[0], Car.gameObject); // burn ends at 2 s (seed 1)
        // At 2.82 s the collider is off again, after the burn that the car contact started has
        // ended.
        Engine.Run(1.1f);
        Assert.False(ogien[0].kol.enabled);
    }

    [Fact]
    public void FlyingEnemyAttack()
    {
        FlyFire f = Nowy<FlyFire>("Lata");
        f.LatanieSkr = f.gameObject.AddComponent<Latanie>();
        f.FireAlart = Dziecko(f);
        f.Lufa = Dziecko(f, 4).transform;
        f.Kula = Nowy<Transform>("Kula");
        f.FireAlarm = new AudioClip();
        Wlacz(f);
        // After 3 s the alarm clip has played once. The alert object is shown at 3.15 s and hidden
        // by 3.25 s.
        Engine.Run(3);
        Assert.Single(Gra(f.FireAlarm));
        Engine.Run(0.15f);
        Assert.True(f.FireAlart.activeSelf);
        Engine.Run(0.1f);
        Assert.False(f.FireAlart.activeSelf);
        // The first bullet appears between 3.75 s and 3.85 s. After the component is disabled,
        // three more seconds bring no further alarm and no further bullet.
        Engine.Run(0.5f);
        Assert.Equal(0, Ile("Kula"));
        Engine.Run(0.1f);
        Assert.Equal(1, Ile("Kula"));
        f.enabled = false;
        Engine.Run(3);
        Assert.Single(Gra(f.FireAlarm));
        Assert.Equal(1, Ile("Kula"));
    }

    [Fact]
    public void EnemyRocket()
    {
        RocketEn r = Nowy<RocketEn>("RocketEn");
        r.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        r.Kol = r.gameObject.AddComponent<BoxCollider2D>();
        r.Part = r.gameObject.AddComponent<ParticleSystem>();
        r.Rakieta = Dziecko(r).transform;
        r.SprajtObiekt = Dziecko(r).transform;
        r.speed = 10;
        // Rotation 180 sends the rocket toward negative x at speed 10, so after 1 s it is near x =
        // -10.
        Transform s = Spawn(r, "Baza", 180);
        Engine.Run(1);
        Assert.InRange(s.position.x, -10, -9.5f);
        // Objects 17 and 24 are deactivated on contact and each leaves debris. The rocket's
        // velocity is unchanged by these contacts.
        foreach (int l in new[] { 17, 24 })
        {
            GameObject k = Obiekt(l);
            Trigger(s, k);
            Assert.False(k.activeSelf);
        }
        Engine.Run(0.1f);
        Assert.Equal(2, Ile("PartikleOdlamki"));
        Assert.Equal(-10, s.rigidbody2D.velocity.x, 3);
        // Two car contacts produce one explosion and one life reduction, and the explosion
        // position is recorded in MiejsceBoom.
        Trigger(s, Car.gameObject);
        Trigger(s, Car.gameObject);
        Assert.Equal(5, M.Life);
        Assert.Equal(1, Ile("PartikleBomba"));
        Assert.Equal(s.position, M.MiejsceBoom);
        float x = s.position.x;
        // After the explosion the rocket stays still, and it deactivates within 4 s.
        Engine.Run(0.1f);
        Assert.Equal(x, s.position.x);
        Engine.Run(4);
        Assert.False(s.gameObject.activeSelf);
    }

    [Fact]
    public void Gun()
    {
        GunControler g = Nowy<GunControler>("Gun");
        g.Gun = g.transform;
        g.Pocisk1 = Nowy<Transform>("Kula");
        g.celZero = new GameObject("Zero").transform;
        g.SmothT = g.gameObject.AddComponent<LookAtConstraint>();
        g.Celowniki = new[] { new GameObject("a"), new GameObject("b") };
        Wykrywacz d = Nowy<Wykrywacz>("Wykrywacz");
        Wrog[] wrogowie = new[] { -4.5f, 12, 8, 6 }.Select(x =>
        {
            Wrog w = Nowy<Wrog>("Wrog", 22);
            w.transform.position = new Vector3(x, 0, 0);
            return w;
        }).ToArray();
        // At first only the enemies at x = -4.5 and x = 12 are active. The detector is triggered
        // by the inactive enemy at x = 8.
        Wlacz(g, d, wrogowie[0], wrogowie[1]);
        Trigger(d, Obiekt(0));
        Assert.Equal(0, Ile("Kula"));
        Trigger(d, wrogowie[2].gameObject);
        // Two contacts at the same instant fire one bullet, so firing has a cooldown.
        Trigger(d, wrogowie[2].gameObject);
        Assert.Equal(1, Ile("Kula"));
        Assert.False(g.Celowniki[0].activeSelf);
        // Deactivating and reactivating the gun turns the first sight object back on and allows an
        // immediate shot.
        g.gameObject.SetActive(false);
        g.gameObject.SetActive(true);
        Assert.True(g.Celowniki[0].activeSelf);
        Trigger(d, wrogowie[2].gameObject);
        Assert.Equal(2, Ile("Kula"));
        Engine.Run(0.5f);
        Trigger(d, wrogowie[2].gameObject);
        Assert.Equal(3, Ile("Kula"));
        // About 1.1 s after the last contact, the aim target falls back to celZero.
        Engine.Run(0.6f);
        Assert.Equal(g.celZero, g.SmothT.target);
        Wlacz(wrogowie[2], wrogowie[3]);
        // Once the enemies at x = 8 and x = 6 are active, the gun aims at the one at x = 6 and
        // fires three more bullets within 1.3 s.
        Engine.Run(1.3f);
        Assert.Equal(wrogowie[3].transform, g.SmothT.target);
        Assert.Equal(6, Ile("Kula"));
    }

    [Fact]
    public void ItemHitsCar()
    {
        HitCarTriger h = Nowy<HitCarTriger>("Hit");
        Wlacz(h);
        // Obiekt(20) has no effect. Obiekt(21) plays the crash sound once and deactivates the
        // trigger.
        Trigger(h, Obiekt(20));
        Assert.Empty(Gra(M.Audio_MetalCrash1));
        Trigger(h, Obiekt(21));
        Assert.Single(Gra(M.Audio_MetalCrash1));
        Assert.False(h.gameObject.activeSelf);
    }

    [Fact]
    public void Crusher()
    {
        Zgniatacz z = Nowy<Zgniatacz>("Zgniatacz");
        z.PlayerSkr = Car;
        Wlacz(z);
        // The car's vertical speed decides the outcome. An item hit at -35 keeps Zycie 100, while
        // an item hit at -36 is crushed to 0 and leaves the single debris effect counted below.
        foreach (float v in new[] { -35f, -36 })
        {
            Items i = Nowy<Items>("Item", 21);
            i.Zycie = 100;
            Wlacz(i);
            Car.Rig.velocity = new Vector2(0, v);
            Engine.Run(0.02f);
            Trigger(z, i.gameObject);
            Assert.Equal(v < -35 ? 0 : 100, i.Zycie);
        }
        Assert.Equal(1, Ile("PartikleOdlamki"));
    }
}
