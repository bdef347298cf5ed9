/*
 * Checks the world objects on top of Scena: coins, the breakers that hide whole layers, the
 * power-up holder, a moving demo target, a rotation keeper, Uska, a line sprite between points,
 * enemies with their sensors and eyes, and blood facing an explosion. Blisko compares positions
 * within half a unit, Zderz sends a collision message, and Rozbij turns one breaker's effect on
 * each layer into a short string. Pool reuse is checked by spawning again and getting back the
 * same instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SwiatTests : Scena
{
    /// <summary>
    /// Passes when the two points are less than 0.5 units apart.
    /// </summary>
    static void Blisko(Vector3 oczekiwane, Vector3 jest)
    {
        Assert.True(Vector3.Distance(oczekiwane, jest) < 0.5f);
    }

    /// <summary>
    /// v becomes the x part of the vector given to the fake Collision2D. y is always 0.
    /// </summary>
    static void Zderz(Component cel, GameObject inny, float v = 0)
    {
        cel.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(inny, new Vector2(v, 0)));
    }

    [Fact]
    public void MonetkaZbieranaAutemIZnikaPoMruganiu()
    {
        // A collision with an unrelated object gives nothing. The car collects the coin for 20,
        // with one CoinParticle and the coin sound.
        MONETKA p = Nowy<MONETKA>("MONETKA");
        p.gameObject.AddComponent<Rigidbody2D>();
        p.Spritewe = p.gameObject.AddComponent<tk2dSprite>();
        Transform c = Spawn(p.transform);
        Zderz(c, new GameObject("Inny"));
        Assert.Equal(0, M.Coins);
        Zderz(c, Car.gameObject);
        Assert.Equal(20, M.Coins);
        Assert.Equal(1, Ile("CoinParticle"));
        Assert.Single(Gra(M.Audio_Coin));
        // The same transform comes back from a second spawn, which shows the collected coin went
        // back to the pool.
        Assert.Same(c, Spawn(p.transform));
        // After about 7 s the respawned coin's alpha reaches 0 while it is still active, and
        // within another 0.5 s it is gone.
        Engine.Run(7.02f);
        Assert.Equal(0f, c.GetComponent<tk2dSprite>().color.a);
        Assert.Equal(1, Ile("MONETKA"));
        Engine.Run(0.5f);
        Assert.Equal(0, Ile("MONETKA"));
    }

    /// <summary>
    /// Activates a breaker of type T and gives it one active fragment on each listed layer in turn.
    /// Each fragment gets both a trigger and a collision with velocity v. Each layer gives five
    /// characters: h if the fragment was hidden or - if it stayed, then new PartikleOdlamki copies,
    /// sources playing any shard clip, new CoinParticle copies and sources playing the coin clip.
    /// For example, h1100 means hidden with one debris particle and one shard sound.
    /// </summary>
    string Rozbij<T>(float v, params int[] warstwy) where T : MonoBehaviour, new()
    {
        T b = Nowy<T>("Lamacz");
        b.gameObject.SetActive(true);
        Engine.Run(0.02f);
        return string.Join(" ", warstwy.Select(w =>
        {
            GameObject k = Nowy<Transform>("Kawalek", w).gameObject;
            k.SetActive(true);
            // Clips in groups 1 and 2 are cleared first so that sounds from earlier layers no
            // longer match in Gra.
            foreach (GameObject g in Audio.Audio1.Concat(Audio.Audio2)) g.audio.clip = null;
            int o = Ile("PartikleOdlamki"), c = Ile("CoinParticle");
            Trigger(b, k);
            Zderz(b, k, v);
            return (k.activeSelf ? "-" : "h") + (Ile("PartikleOdlamki") - o) + M.Audio_Odlamki.Sum(a => Gra(a).Length)
                + (Ile("CoinParticle") - c) + Gra(M.Audio_Coin).Length;
        }));
    }

    [Fact]
    public void LamaczeUkrywajaSwojeWarstwy()
    {
        // Layer 23 is left alone by every breaker here. Rozw and RozwVelocity hide layer 17
        // silently, and for RozwVelocity the speed cut lies between 5 and 6.
        Assert.Equal("h1100 -0000", Rozbij<GlowaRozpier>(0, 17, 23));
        Assert.Equal("h1100 h1100 -0000", Rozbij<Rozawlacz>(0, 17, 23, 18));
        // On layer 17 these breakers spawn debris without a shard sound. On layer 28 they spawn
        // debris with a sound.
        Assert.Equal("h1000 h1100 -0000", Rozbij<RozkKillKolider>(0, 17, 23, 28));
        Assert.Equal("h0000 -0000", Rozbij<Rozw>(0, 17, 23));
        Assert.Equal("h0000 -0000", Rozbij<RozwVelocity>(6, 17, 23));
        Assert.Equal("-0000", Rozbij<RozwVelocity>(5, 17));
        // Rozwa handles layer 18 with a coin particle and the coin sound, and leaves layer 17 in
        // place.
        Assert.Equal("h1100 h0011 -0000", Rozbij<Rozwa>(0, 23, 18, 17));
        Assert.Equal("h1000 h1100 -0000", Rozbij<RozwalaczKill>(0, 17, 23, 28));
        Assert.Equal("h1000 h1100 -0000", Rozbij<RozwalaczSufity>(0, 17, 23, 28));
    }

    [Fact]
    public void HolderPokazujeOstatniPrzedmiotIZuzywa()
    {
        M.Utitiles = Enumerable.Range(0, 6).Select(i => Nowy<Transform>("U" + i)).ToArray();
        HolderUtitles h = Nowy<HolderUtitles>("Holder");
        h.CoMam = new System.Collections.Generic.List<int>();
        h.IleTegoMam = new int[6];
        h.Ikonki = Enumerable.Range(0, 6).Select(i => new GameObject("Ikona")).ToArray();
        h.Ile = Nowy<UILabel>("Ile");
        GameObject g = h.gameObject;
        g.SetActive(true);
        // An empty holder switches itself off as soon as it wakes.
        Assert.False(g.activeSelf);
        // Adding 2, 5 and 2 shows only the icon for 2, the last one added, and a count label
        // reading 2.
        foreach (int i in new[] { 2, 5, 2 }) HolderUtitles.instance.Dodaj(i);
        Assert.True(g.activeSelf);
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => h.Ikonki[i].activeSelf));
        Assert.True(h.Ile.gameObject.activeSelf);
        Assert.Equal("2", h.Ile.text);
        // Each press uses one of the shown item. The label hides once one is left, and after the
        // last 2 the icon for 5 appears.
        g.SendMessage("OnPress", true);
        Assert.False(h.Ile.gameObject.activeSelf);
        g.SendMessage("OnPress", false);
        g.SendMessage("OnPress", true);
        Assert.Equal(new[] { 5 }, Enumerable.Range(0, 6).Where(i => h.Ikonki[i].activeSelf));
        Assert.False(h.Ile.gameObject.activeSelf);
        g.SendMessage("OnPress", true);
        // Item 2 was spawned twice and item 5 once, and the empty holder is off again.
        Assert.Equal(new[] { 2, 1 }, new[] { "U2", "U5" }.Select(Ile));
        Assert.False(g.activeSelf);
    }

    [Fact]
    public void CelJedzieWzdluzZIWraca()
    {
        MoveTargetDemo d = Nowy<MoveTargetDemo>("Cel");
        // Turned 90 degrees about y, the target starts near the origin. It is about 12 units along
        // its forward at 3.7 s and back near the origin at 7.3 s.
        d.transform.rotation = Quaternion.Euler(0, 90, 0);
        d.gameObject.SetActive(true);
        Engine.Run(2.9f);
        Blisko(Vector3.zero, d.transform.position);
        Engine.Run(0.8f);
        Blisko(d.transform.rotation * Vector3.forward * 12, d.transform.position);
        Engine.Run(3.6f);
        Blisko(Vector3.zero, d.transform.position);
    }

    [Fact]
    public void RotStayTrzymaObrotPodRodzicem()
    {
        Rigidbody2D r = new GameObject("Rodzic").AddComponent<Rigidbody2D>();
        r.gravityScale = 0;
        // The parent spins at 100 degrees per second for one second, yet the child's world z angle
        // stays at 30.
        r.angularVelocity = 100;
        RotStay s = Nowy<RotStay>("Dziecko");
        s.transform.parent = r.transform;
        s.Rot = new Vector3(0, 0, 30);
        s.gameObject.SetActive(true);
        Engine.Run(1);
        Assert.Equal(30f, s.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void UskaLeciWGoreIWracaDoPuliPo2s()
    {
        Uska p = Nowy<Uska>("Uska");
        p.Rig = p.gameObject.AddComponent<Rigidbody2D>();
        Transform u = Spawn(p.transform, "Baza");
        // A new Uska spins at 50 to 500 and rises at 10 to 12.
        Assert.InRange(u.rigidbody2D.angularVelocity, 50, 500);
        Assert.InRange(u.rigidbody2D.velocity.y, 10, 12);
        // It is still out at 1.9 s and back in the Baza pool by 2.02 s, so the next spawn returns
        // it.
        Engine.Run(1.9f);
        Assert.Equal(1, Ile("Uska"));
        Engine.Run(0.12f);
        Assert.Same(u, Spawn(p.transform, "Baza"));
    }

    [Fact]
    public void LiniaMiedzyPunktami()
    {
        VectorLineTEst l = Nowy<VectorLineTEst>("Linia");
        l.Linia = l.gameObject.AddComponent<tk2dSprite>();
        l.Punkty = new[] { new GameObject("A").transform, new GameObject("B").transform };
        // The points differ by (1.2, 1.6), so the sprite sits at the midpoint (1.6, 1.8). Its
        // angle is atan2(1.6, 1.2) = 53.13 degrees, and 3.138 is the x scale expected for a length
        // of 2.
        l.Punkty[0].position = new Vector3(1, 1, 0);
        l.Punkty[1].position = new Vector3(2.2f, 2.6f, 0);
        l.gameObject.SetActive(true);
        Engine.Run(0.02f);
        Blisko(new Vector3(1.6f, 1.8f, 0), l.Linia.transform.position);
        Assert.Equal(53.13f, l.Linia.transform.eulerAngles.z, 2);
        Assert.Equal(3.138f, l.Linia.scale.x, 2);
    }

    [Fact]
    public void Wrog1ZnikaGdyAutoPonadJednostkeZLewej()
    {
        Wrog1 w = Nowy<Wrog1>("Wrog1");
        // The enemy is at x 2. With the car exactly one unit to its left it survives, and at 1.1
        // units it is deactivated.
        w.transform.position = new Vector3(2, 0, 0);
        w.gameObject.SetActive(true);
        Zderz(w, new GameObject("Inny"));
        Car.transform.position = new Vector3(1, 0, 0);
        Zderz(w, Car.gameObject);
        Assert.True(w.gameObject.activeSelf);
        Car.transform.position = new Vector3(0.9f, 0, 0);
        Zderz(w, Car.gameObject);
        Assert.False(w.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds an enemy and its sensor, touches the sensor with an object of that name and layer at
    /// height y, and reports whether the enemy was killed.
    /// </summary>
    bool Czujnik(string nazwa, int warstwa, float y)
    {
        Wrog w = Nowy<Wrog>("Wrog");
        WrogCzujnik c = Nowy<WrogCzujnik>("Czujnik");
        c.WrogSkr = w;
        w.gameObject.SetActive(true);
        c.gameObject.SetActive(true);
        Transform k = Nowy<Transform>(nazwa, warstwa);
        k.position = new Vector3(0, y, 0);
        Trigger(c, k.gameObject);
        return w.zbity;
    }

    [Fact]
    public void CzujnikZabijaWrogaAutemLubCiezkimKawalkiem()
    {
        // The car from below kills, and so does an object named 2 on layer 20 from above. The name
        // 1, a position below or layer 0 does not.
        Assert.Equal(new[] { true, true, false, false, false },
            new[] { Czujnik("Car", 14, -1), Czujnik("2", 20, 1), Czujnik("1", 20, 1), Czujnik("2", 20, -1), Czujnik("2", 0, 1) });
    }

    [Fact]
    public void OczkoWylaczaSwojeOko()
    {
        Wrog w = Nowy<Wrog>("Wrog");
        w.OczkoL = new GameObject("L");
        w.OczkoR = new GameObject("R");
        w.gameObject.SetActive(true);
        // Each eye sensor ignores unrelated objects and switches off only its own eye when the car
        // touches it. After the right pass the left eye is still on, and after the left pass both
        // are off.
        foreach (bool prawe in new[] { true, false })
        {
            WrogOczka o = Nowy<WrogOczka>("Oczko");
            o.WrogSkr = w;
            o.IamRight = prawe;
            o.gameObject.SetActive(true);
            Trigger(o, new GameObject("Inny"));
            Assert.True((prawe ? w.OczkoR : w.OczkoL).activeSelf);
            Trigger(o, Car.gameObject);
            Assert.Equal(prawe, w.OczkoL.activeSelf);
            Assert.False(w.OczkoR.activeSelf);
        }
    }

    [Fact]
    public void KrewPatrzyNaMiejsceWybuchu()
    {
        blodSkr p = Nowy<blodSkr>("Krew");
        p.trans = p.transform;
        Transform r = Spawn(Rakieta());
        r.position = new Vector3(-3, 4, 7);
        // The rocket explodes at (-3, 4, 7). The next blood copy faces (-3, 4) / 5 = (-0.6, 0.8),
        // so the rocket's z plays no part.
        Trigger(r, Obiekt(28));
        Transform k = Spawn(p.transform);
        Blisko(new Vector3(-0.6f, 0.8f, 0), k.rotation * Vector3.forward);
    }
}
