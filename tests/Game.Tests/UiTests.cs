/*
 * Checks the interface and sound scripts against the fake scene: turn-taking among audio sources,
 * the hit flash, weapon animation events, the reward popup's digits, labels that follow the chosen
 * language, the language window, achievement titles, hearts, windows and menu buttons. Klik
 * activates a component and sends OnClick, and Okno opens a window. Jezyki builds Org with seven
 * languages, and Anim wires the hero's animation relay. Most tests act through a message or a
 * click and then read Master, PlayerPrefs, Time or the pools.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UiTests : Scena
{
    /// <summary>
    /// The button is activated so it wakes before OnClick arrives.
    /// </summary>
    static void Klik(Component b) { b.gameObject.SetActive(true); b.gameObject.SendMessage("OnClick"); }
    static Window Okno() { Window w = Nowy<Window>("Okno"); w.gameObject.SetActive(true); return w; }
    static Org Jezyki()
    {
        Org o = Nowy<Org>("Org");
        // Language i has the three lines ai, bi and ci, so a label's text shows both the language
        // and the line that was picked.
        o.Jezyki = Enumerable.Range(0, 7).Select(i => new TextAsset($"a{i}\nb{i}\nc{i}")).ToArray();
        o.Fonty = Enumerable.Range(0, 7).Select(i => Nowy<UIFont>("F")).ToArray();
        o.gameObject.SetActive(true);
        return o;
    }
    AnimPrzakaznik Anim()
    {
        AnimPrzakaznik p = Nowy<AnimPrzakaznik>("Anim");
        p.PlayerSkr = Hero;
        p.AddElement = new[] { new GameObject("A") };
        p.WylaczElem = new[] { new GameObject("W") };
        p.gameObject.SetActive(true);
        return p;
    }
    [Fact]
    public void SoundsTakeTheGroupsSourcesInTurn()
    {
        // Four calls to Audio3S use group 3's sources in the order 1, 2, 0, 1. Each call sets
        // pitch k and volume k/4, for example pitch 2 and volume 0.5 on the third call.
        for (int k = 0; k < 4; k++)
        {
            AudioClip c = new AudioClip();
            Audio.Audio3S(c, k, k / 4f);
            AudioSource s = Assert.Single(Gra(c));
            Assert.Same(Audio.Audio3[new[] { 1, 2, 0, 1 }[k]].audio, s);
            Assert.Equal(new[] { k, k / 4f }, new[] { s.pitch, s.volume });
        }
        AudioClip r = new AudioClip();
        // With group 1 at its default volumes nothing new plays. After their volumes are zeroed, a
        // call with last argument 1 plays one source at volume 1.
        Audio.AudioRandom(r, r, r, 4);
        Assert.Empty(Gra(r));
        foreach (GameObject g in Audio.Audio1) g.audio.volume = 0;
        Audio.AudioRandom(r, r, r, 1);
        Assert.Equal(1f, Assert.Single(Gra(r)).volume);
    }
    [Fact]
    public void HitFlashesAndEndsWithTheHeroShown()
    {
        AnimPrzakaznik p = Anim();
        GameObject a = p.AddElement[0], w = p.WylaczElem[0];
        // Losing a life shows A and hides W at once, and after 0.3 s they swap back. Once the
        // relay is disabled, a further loss changes nothing.
        M.Life = 6;
        Assert.True(a.activeSelf && !w.activeSelf);
        Engine.Run(0.3f);
        Assert.True(!a.activeSelf && w.activeSelf);
        p.enabled = false;
        M.Life = 5;
        Assert.True(!a.activeSelf && w.activeSelf);
    }
    [Fact]
    public void WeaponEventsFireOnlyTheHeldWeapon()
    {
        GameObject g = Anim().gameObject;
        Hero.Lufa = Hero.transform;
        Hero.Pociski = Enumerable.Range(0, 6).Select(n => Nowy<Transform>("Pocisk" + n)).ToArray();
        for (int n = 0; n < 6; n++)
        {
            Hero.RodzajBroni = n;
            // All six fire events are sent for each weapon, but only that weapon's bullet spawns,
            // once. The reload clip plays only for weapons 3 to 5.
            for (int k = 0; k < 6; k++) g.SendMessage("Fire" + k);
            g.SendMessage("SoundReload");
            Assert.Equal(1, Ile("Pocisk" + n));
            Assert.Equal(n < 3 ? 0 : 1, Gra(M.Audio_GunReload).Length);
        }
        Assert.All(Hero.Pociski, b => Assert.Equal(1, Ile(b.name)));
        Hero.gameObject.SetActive(false);
        Car.transform.position = new Vector3(5, 2, 0);
        // The hidden hero is brought back one frame later at the car's position.
        g.SendMessage("SpamujBohatera");
        Engine.Run(0.02f);
        Assert.True(Hero.gameObject.activeSelf);
        Assert.Equal(Car.transform.position, Hero.transform.position);
    }
    /// <summary>
    /// Makes slot i under the popup with ten children, where child index c stands for digit c.
    /// </summary>
    static GameObject[] Cyfry(Bonus_1 b, int i)
    {
        Transform m = (b.Miejsca[i] = Dziecko(b.transform)).transform;
        return Enumerable.Range(0, 10).Select(c => Dziecko(m)).ToArray();
    }
    /// <summary>
    /// Joins the indices of active digits across the three slots, so showing 1, 2 and 0 gives
    /// "120".
    /// </summary>
    static string Pokazane(Bonus_1 b) => string.Concat(new[] { b.liczba0, b.liczba1, b.liczba2 }.SelectMany(l => l.Select((g, i) => g.activeInHierarchy ? i + "" : "")));
    [Fact]
    public void RewardPopupShowsTheDigitsAndHandsOverTheCoin()
    {
        Bonus_1 b = M.Bonus.gameObject.AddComponent<Bonus_1>();
        b.Miejsca = new GameObject[3];
        b.liczba0 = Cyfry(b, 0); b.liczba1 = Cyfry(b, 1); b.liczba2 = Cyfry(b, 2);
        b.Aim = b.gameObject.AddComponent<Animation>();
        b.trans = b.transform;
        b.SpritCoin = Dziecko(b.transform).transform;
        b.Coin = Nowy<MonetkaUI>("Coin").transform;
        // The popup is added to Master's Bonus prefab, so Bonus1Ff spawns an active copy. For 120
        // it shows three digits with the coin sprite at x 178.
        M.Bonus1Ff(120, Vector3.zero);
        Bonus_1 k = Aktywne<Bonus_1>().Single();
        Assert.Equal("120", Pokazane(k));
        Assert.Equal(178, k.SpritCoin.localPosition.x);
        // Handing over the coin adds the amount both to LewelSpawn's transfer total and to
        // Master's coins.
        k.gameObject.SendMessage("SpamujMonetke");
        Assert.Equal(120, LewelSpawn.instance.KasaDoPrzekaz);
        Assert.Equal(120, M.Coins);
        k.gameObject.SendMessage("Koniec");
        Engine.Run(0.02f);
        // After Koniec the same copy is reused. For 7 it shows one digit with the coin at x 98,
        // and the coins rise to 127.
        M.Bonus1Ff(7, Vector3.zero);
        Assert.Equal("7", Pokazane(k));
        Assert.Equal(98, k.SpritCoin.localPosition.x);
        k.gameObject.SendMessage("SpamujMonetke");
        Assert.Equal(127, M.Coins);
        Assert.Equal(0, Ile("Coin"));
        // A score of 9.5 is shown as 10.
        k.Score(9.5f, Vector3.zero);
        Assert.Equal("10", Pokazane(k));
    }
    [Fact]
    public void LabelsFollowTheChosenLanguage()
    {
        Org o = Jezyki();
        FontSetup f = Nowy<FontSetup>("L");
        f.Label = f.gameObject.AddComponent<UILabel>();
        f.id = 1;
        FontSetupNumbers n = Nowy<FontSetupNumbers>("N");
        n.Label = n.gameObject.AddComponent<UILabel>();
        n.Label.text = "5";
        f.gameObject.SetActive(true);
        n.gameObject.SetActive(true);
        Engine.Run(0.02f);
        // Language 0 is the starting one, and the others are set through SetupLenguage. The text
        // label shows its line bj while the number label keeps 5. Both take font j, with no
        // outline for languages 1 and 6 and an outline for the rest.
        foreach (int j in new[] { 0, 1, 6, 2 })
        {
            if (j > 0) o.SetupLenguage(j);
            Assert.Equal("b" + j, f.Label.text);
            Assert.Equal("5", n.Label.text);
            foreach (UILabel l in new[] { f.Label, n.Label })
            {
                Assert.Same(o.Fonty[j], l.bitmapFont);
                Assert.Equal(j == 1 || j == 6 ? UILabel.Effect.None : UILabel.Effect.Outline, l.effectStyle);
            }
        }
        // A label that is inactive during the switch picks up the new font and effect when it is
        // activated again.
        n.gameObject.SetActive(false);
        o.SetupLenguage(1);
        n.gameObject.SetActive(true);
        Assert.Same(o.Fonty[1], n.Label.bitmapFont);
        Assert.Equal(UILabel.Effect.None, n.Label.effectStyle);
    }
    [Fact]
    public void LanguageWindowSetsAndSavesTheLanguage()
    {
        // The saved language 3 is ticked when the window opens, and by 1.2 s the window has grown
        // to scale 1.1.
        PlayerPrefs.SetInt("Jezyk", 3);
        Org o = Jezyki();
        WinLAnguage w = Nowy<WinLAnguage>("Win");
        w.Btny = Enumerable.Range(0, 7).Select(i => Nowy<UIToggle>("T")).ToArray();
        btnLang b = Nowy<btnLang>("B");
        b.WindLanguageSkr = w;
        b.id = 2;
        w.gameObject.SetActive(true);
        Engine.Run(1.2f);
        Assert.Equal(1.1f, w.transform.localScale.x, 3);
        Assert.True(w.Btny[3].value);
        // Clicking the button for language 2 sets it and saves it under Jezyk.
        Klik(b);
        Assert.Equal(2, o.WybranyJezyk);
        Assert.Equal(2, PlayerPrefs.GetInt("Jezyk"));
        // Clicking the same language again does not reload the texts, so the cleared field stays
        // null.
        o.Teksty = null;
        Klik(b);
        Assert.Null(o.Teksty);
        Klik(Nowy<btnClodeWin>("Close"));
        Engine.Run(0.2f);
        // Comparing with null uses the engine's check for a destroyed object.
        Assert.True(w == null);
    }
    [Fact]
    public void AchievementTitleShowsAFrameAfterItsSound()
    {
        Org o = Jezyki();
        o.AchivTitle = new[] { 0, 2 };
        AchivKont a = Nowy<AchivKont>("Achiv");
        a.Tytul = a.gameObject.AddComponent<UILabel>();
        a.Blimp = new AudioClip();
        a.gameObject.SetActive(true);
        // Title 1 maps to line index 2, so language 0 gives c0. The sound plays at once and the
        // text only appears on the next frame.
        a.NadajNazwe(1);
        Assert.Single(Gra(a.Blimp));
        Assert.Null(a.Tytul.text);
        Engine.Run(0.02f);
        Assert.Equal("c0", a.Tytul.text);
    }
    [Fact]
    public void HeartsFollowTheUpgradeAndTheLife()
    {
        // Upgrade level 2 gives three hearts, and the row is shifted to x -65.
        StoreManager.instance.UpgrateItems[5] = 2;
        Lives l = Nowy<Lives>("Lives2");
        l.SercaSpr = Enumerable.Range(0, 7).Select(i => Nowy<UISprite>("S")).ToArray();
        l.gameObject.SetActive(true);
        Engine.Run(0.02f);
        Assert.Equal(3, l.SercaSpr.Count(s => s.gameObject.activeSelf));
        Assert.Equal(-65, l.transform.localPosition.x);
        // A life of 1.5 fills the hearts as 1, 0.5 and 0, and any value above the heart count is
        // cut to 3.
        l.Live = 1.5f;
        Assert.Equal(new[] { 1, 0.5f, 0 }, l.SercaSpr.Take(3).Select(s => s.fillAmount));
        l.Live = 5;
        Assert.Equal(3, l.Live);
    }
    [Fact]
    public void WindowsOpenCloseAndMoreMoneyOpensTheBank()
    {
        Window a = Okno(), b = Okno();
        Engine.Run(1.2f);
        // After 1.2 s windows settle at scale 0.9, and one close click removes every open window.
        Assert.Equal(0.9f, a.transform.localScale.x, 3);
        Klik(Nowy<btnClodeWin>("Close"));
        Engine.Run(0.2f);
        Assert.True(a == null && b == null);
        IntManager m = Nowy<IntManager>("Int");
        m.Sklep = Nowy<Transform>("Sklep").gameObject;
        m.BankTogle = Nowy<UIToggle>("Bank");
        m.przeijakBank = Nowy<Przewijak>("Przewijak");
        m.gameObject.SetActive(true);
        Window w = Okno();
        btnMoreMoney k = Nowy<btnMoreMoney>("More");
        k.WindSkr = w;
        // More-money opens the shop with the bank toggle on and its scroller at x -500. The window
        // and the button itself are destroyed.
        Klik(k);
        Engine.Run(0.4f);
        Assert.True(m.Sklep.activeSelf && m.BankTogle.value && w == null && k == null);
        Assert.Equal(-500, m.przeijakBank.transform.localPosition.x, 3);
    }
    [Fact]
    public void MenuButtons()
    {
        PlayGameServices.shown.Clear();
        Component[] konto = { Nowy<btnAchiv>("A"), Nowy<btnLeaderB>("L") };
        // The achievements and leaderboards screens are only shown while signed in.
        foreach (Component c in konto) Klik(c);
        Assert.Empty(PlayGameServices.shown);
        PlayGameServices.signInForTest(true);
        foreach (Component c in konto) Klik(c);
        PlayGameServices.signInForTest(false);
        Assert.Equal(new[] { "achievements", "leaderboards" }, PlayGameServices.shown);
        Klik(Nowy<btnOtherGame>("O"));
        Assert.Equal("http://gamestudio.example", EtceteraAndroid.lastUrl);
        M.Utitiles = new[] { Nowy<Transform>("Magnes"), Nowy<Transform>("Tarcza") };
        btnPowerUpowy p = Nowy<btnPowerUpowy>("P");
        p.PowerUpy = new[] { "Magnes", "Tarcza" };
        // The power-up button spawns the entry chosen by Wybrany, which is Tarcza here.
        p.Wybrany = 1;
        Klik(p);
        Assert.True(Ile("Tarcza") == 1 && Ile("Magnes") == 0);
        Time.timeScale = 0;
        Klik(Nowy<btnPauzaOff>("Pauza"));
        Assert.Equal(1, Time.timeScale);
        Window w = Okno();
        // Going to the menu from level 2 closes open windows, restores a time scale of 1, loads
        // level 0 and plays the click once.
        Application.LoadLevel(2);
        Time.timeScale = 0.5f;
        Klik(Nowy<btnGoToMenu>("Menu"));
        Engine.Run(0.2f);
        Assert.True(w == null && Time.timeScale == 1 && Application.loadedLevel == 0);
        Assert.Single(Gra(M.Audio_Click));
        float t = Time.time;
        // After Exit, game time stops moving across a one-second run.
        Klik(Nowy<btnExit>("Exit"));
        Engine.Run(1);
        Assert.Equal(t, Time.time);
    }
}
