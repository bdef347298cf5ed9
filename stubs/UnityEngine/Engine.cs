// Stand-in for the Unity engine's player loop, the host's side: Engine.Run plays frames (Start, the
// fixed steps with FixedUpdate and the 2D physics, Update, coroutines, LateUpdate), Engine.Reset
// unloads the scene. Also Unity's WaitForSeconds, WaitForFixedUpdate, Application and PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> obiekty = new List<GameObject>();
        internal static List<Coroutine> rutyny = new List<Coroutine>();
        static int klatka, krokFixed;
        static double akumulator;
        internal const double DlugoscKlatki = 0.02;

        /// <summary>Plays frames of 0.02 s (at least one) for that many seconds, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / DlugoscKlatki));
            for (int i = 0; i < n && !Application.zamkniete; i++) Klatka();
        }

        /// <summary>Destroys every object, with its OnDisable, and sets time, PlayerPrefs and Random back.</summary>
        public static void Reset()
        {
            foreach (GameObject go in obiekty.ToArray())
                if (go.transform.parent == null)
                    try { go.Zniszcz(); } catch (Exception) { }
            obiekty.Clear();
            rutyny.Clear();
            Time.czas = akumulator = 0;
            Time.timeScale = 1;
            klatka = krokFixed = 0;
            Application.zamkniete = false;
            Application.loadedLevel = 0;
            PlayerPrefs.wartosci.Clear();
            Random.seed = 1;
        }

        static void Klatka()
        {
            klatka++;
            double dt = DlugoscKlatki * Time.timeScale;
            Time.czas += dt;
            Wolaj(null);
            for (akumulator += dt; akumulator >= Time.fixedDeltaTime - 1e-5; akumulator -= Time.fixedDeltaTime)
            {
                krokFixed++;
                Time.wFixed = true;
                Wolaj("FixedUpdate");
                foreach (GameObject go in obiekty.ToArray())
                    if (go.activeInHierarchy)
                        foreach (Component c in go.komponenty.ToArray())
                            if (c is Rigidbody2D) ((Rigidbody2D)c).Krok(Time.fixedDeltaTime);
                Wznow(c => c.czekam is WaitForFixedUpdate && c.krokFixed < krokFixed);
                Time.wFixed = false;
            }
            Wolaj("Update");
            Wznow(c => c.klatka < klatka && !(c.czekam is WaitForFixedUpdate)
                && (!(c.czekam is WaitForSeconds) || c.doKiedy <= Time.czas + 1e-5));
            Wolaj("LateUpdate");
        }

        /// <summary>The message on every live behaviour, with Start first where it has not run.</summary>
        static void Wolaj(string nazwa)
        {
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject go in obiekty.ToArray())
                foreach (Component c in go.komponenty)
                    if (c is MonoBehaviour) lista.Add((MonoBehaviour)c);
            foreach (MonoBehaviour mb in lista)
            {
                if (!mb.wlaczonyStan || mb.zniszczony) continue;
                if (!mb.wystartowany)
                {
                    mb.wystartowany = true;
                    mb.Wywolaj("Start", new object[0]);
                    if (!mb.wlaczonyStan) continue;
                }
                if (nazwa != null) mb.Wywolaj(nazwa, new object[0]);
            }
        }

        static void Wznow(Func<Coroutine, bool> gotowa)
        {
            foreach (Coroutine c in rutyny.ToArray())
                if (!c.koniec && gotowa(c)) Krok(c);
        }

        /// <summary>Runs the coroutine to its next yield and notes what it waits for.</summary>
        internal static void Krok(Coroutine c)
        {
            bool dalej = false;
            try { dalej = c.rutyna.MoveNext(); }
            finally
            {
                if (!dalej || c.koniec)
                {
                    c.koniec = true;
                    rutyny.Remove(c);
                }
            }
            if (c.koniec) return;
            c.czekam = c.rutyna.Current;
            c.klatka = klatka;
            c.krokFixed = krokFixed;
            WaitForSeconds w = c.czekam as WaitForSeconds;
            if (w != null) c.doKiedy = Time.czas + w.sekundy;
        }
    }

    public class WaitForSeconds
    {
        internal float sekundy;
        public WaitForSeconds(float seconds) { sekundy = seconds; }
    }

    public class WaitForFixedUpdate { }

    public static class Application
    {
        internal static bool zamkniete;
        public static int loadedLevel { get; internal set; }
        /// <summary>Ends the frame loop.</summary>
        public static void Quit() { zamkniete = true; }
        /// <summary>There are no scene files here: it notes the level as loaded.</summary>
        public static void LoadLevel(int index) { loadedLevel = index; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> wartosci = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return wartosci.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static void SetInt(string key, int value) { wartosci[key] = value; }
    }
}
