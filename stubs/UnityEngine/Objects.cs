// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with Unity's life cycle (Awake, OnEnable, OnDisable), SendMessage and prefab copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool zniszczony;
        string nazwa;
        public virtual string name { get { return nazwa; } set { nazwa = value; } }

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.zniszczony, bn = ReferenceEquals(b, null) || b.zniszczony;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Destroys a GameObject and its children at once, with their OnDisable.</summary>
        public static void Destroy(Object o)
        {
            ((GameObject)o).Zniszcz();
        }

        /// <summary>Behaviours of this type on active objects.</summary>
        public static Object[] FindObjectsOfType(Type typ)
        {
            List<Object> wynik = new List<Object>();
            foreach (GameObject go in Engine.obiekty.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.komponenty)
                        if (typ.IsInstanceOfType(c)) wynik.Add(c);
            return wynik.ToArray();
        }

        /// <summary>Copies the object with its children and components, as Unity copies a prefab.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> mapa = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject kopia = Kopiuj(go, null, mapa);
            foreach (object k in mapa.Values)
                if (k is Component && !(k is Transform)) Przepnij(k, mapa);
            kopia.transform.position = position;
            kopia.transform.rotation = rotation;
            if (kopia.activeSelf) kopia.Zmiana(true);
            return (Object)mapa[original];
        }

        static GameObject Kopiuj(GameObject go, Transform rodzic, Dictionary<object, object> mapa)
        {
            // Unity names the copy after the original with "(Clone)" appended; here the copy keeps
            // the original's name.
            GameObject k = new GameObject(go.name);
            k.layer = go.layer;
            k.aktywny = go.aktywny;
            mapa[go] = k;
            mapa[go.transform] = k.transform;
            k.transform.rodzic = rodzic;
            if (rodzic != null) rodzic.dzieci.Add(k.transform);
            k.transform.localPosition = go.transform.localPosition;
            k.transform.localRotation = go.transform.localRotation;
            k.transform.localScale = go.transform.localScale;
            foreach (Component c in go.komponenty)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // whereas Unity's Instantiate copies only serialized fields and leaves the others
                // at their initial values.
                Component kc = c.Klon();
                k.komponenty.Add(kc);
                mapa[c] = kc;
            }
            foreach (Transform d in go.transform.dzieci) Kopiuj(d.gameObject, k.transform, mapa);
            return k;
        }

        /// <summary>Points the copy's references to objects of the copied hierarchy at their copies,
        /// gives it its own arrays and lists, and drops its event subscribers.</summary>
        static void Przepnij(object c, Dictionary<object, object> mapa)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v == null) continue;
                    if (v is Delegate) f.SetValue(c, null);
                    else if (v is Array)
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++) a.SetValue(Mapuj(a.GetValue(i), mapa), i);
                        f.SetValue(c, a);
                    }
                    else if (v is IList && v.GetType().IsGenericType)
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (IList)v) l.Add(Mapuj(e, mapa));
                        f.SetValue(c, l);
                    }
                    else f.SetValue(c, Mapuj(v, mapa));
                }
        }

        static object Mapuj(object v, Dictionary<object, object> mapa)
        {
            object k;
            return v != null && mapa.TryGetValue(v, out k) ? k : v;
        }

        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal bool aktywny = true;
        internal List<Component> komponenty = new List<Component>();
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            komponenty.Add(transform);
            Engine.obiekty.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return aktywny; } }
        public bool activeInHierarchy
        {
            get { return aktywny && !zniszczony && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            komponenty.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && activeInHierarchy) mb.Uruchom();
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in komponenty)
                if (c is T) return (T)c;
            return null;
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        /// <summary>
        /// Unity's collider property gives the 3D Collider; this one gives the Collider2D.
        /// </summary>
        public Collider2D collider { get { return GetComponent<Collider2D>(); } }

        /// <summary>Awake the first time, then OnEnable, when the object becomes active in the
        /// hierarchy; OnDisable, with its coroutines stopped, when it stops being active.</summary>
        public void SetActive(bool value)
        {
            if (value == aktywny || zniszczony) return;
            bool bylo = activeInHierarchy;
            aktywny = value;
            if (bylo != activeInHierarchy) Zmiana(value);
        }

        internal void Zmiana(bool wlacz)
        {
            foreach (Component c in komponenty.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.zniszczony || activeInHierarchy != wlacz) continue;
                if (wlacz) mb.Uruchom(); else mb.Zatrzymaj();
            }
            foreach (Transform d in transform.dzieci.ToArray())
                if (d.gameObject.aktywny) d.gameObject.Zmiana(wlacz);
        }

        /// <summary>
        /// Unity destroys at the end of the current frame and then sends OnDestroy; here
        /// destruction happens at once and no OnDestroy is sent. Destroy casts its argument to
        /// GameObject, so passing a component throws InvalidCastException, where Unity removes just
        /// that component.
        /// </summary>
        internal void Zniszcz()
        {
            if (zniszczony) return;
            SetActive(false);
            foreach (Transform d in transform.dzieci.ToArray()) d.gameObject.Zniszcz();
            if (transform.parent != null) transform.parent.dzieci.Remove(transform);
            foreach (Component c in komponenty) c.zniszczony = true;
            zniszczony = true;
            Engine.obiekty.Remove(this);
        }

        /// <summary>Calls the method of that name, private ones too, on every behaviour of an active object.</summary>
        public void SendMessage(string methodName) { Wyslij(methodName, new object[0]); }
        public void SendMessage(string methodName, object value) { Wyslij(methodName, new[] { value }); }

        /// <summary>
        /// A name that no behaviour defines is silently ignored here, while Unity's SendMessage
        /// logs an error for a message with no receiver.
        /// </summary>
        internal void Wyslij(string nazwa, object[] argumenty)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in komponenty.ToArray())
                if (c is MonoBehaviour && !c.zniszczony) ((MonoBehaviour)c).Wywolaj(nazwa, argumenty);
        }

        /// <summary>This object and the active ones below it.</summary>
        internal void Rozeslij(string nazwa)
        {
            Wyslij(nazwa, new object[0]);
            foreach (Transform d in transform.dzieci.ToArray())
                if (d.gameObject.activeSelf) d.gameObject.Rozeslij(nazwa);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public AudioSource audio { get { return gameObject.audio; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        internal virtual Component Klon() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool wlaczony = true;
        public bool enabled
        {
            get { return wlaczony; }
            set
            {
                if (value == wlaczony) return;
                wlaczony = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && mb.obudzony && gameObject.activeInHierarchy)
                {
                    // Setting enabled to false stops this behaviour's coroutines through
                    // Zatrzymaj; Unity leaves them running and stops them only when the GameObject
                    // is deactivated or destroyed.
                    if (value) mb.Uruchom(); else mb.Zatrzymaj();
                }
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator rutyna;
        internal MonoBehaviour wlasciciel;
        internal object czekam;
        internal double doKiedy;
        internal int klatka, krokFixed;
        internal bool koniec;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool obudzony, wystartowany, wlaczonyStan;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> metody = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal override Component Klon()
        {
            MonoBehaviour k = (MonoBehaviour)base.Klon();
            k.obudzony = k.wystartowany = k.wlaczonyStan = false;
            return k;
        }

        internal void Uruchom()
        {
            if (!obudzony)
            {
                obudzony = true;
                Wywolaj("Awake", new object[0]);
            }
            if (enabled && gameObject.activeInHierarchy && !wlaczonyStan)
            {
                wlaczonyStan = true;
                Wywolaj("OnEnable", new object[0]);
            }
        }

        internal void Zatrzymaj()
        {
            if (!wlaczonyStan) return;
            wlaczonyStan = false;
            foreach (Coroutine c in Engine.rutyny) if (c.wlasciciel == this) c.koniec = true;
            Wywolaj("OnDisable", new object[0]);
        }

        /// <summary>The method of that name, private ones too, taking as many arguments as given where
        /// there is one, else the other of none and one.</summary>
        MethodInfo Metoda(string nazwa, int ile)
        {
            Dictionary<string, MethodInfo> m;
            if (!metody.TryGetValue(GetType(), out m)) metody[GetType()] = m = new Dictionary<string, MethodInfo>();
            MethodInfo mi;
            if (!m.TryGetValue(nazwa + ile, out mi))
            {
                for (Type t = GetType(); mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo k in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (k.Name == nazwa && k.GetParameters().Length <= 1 && (mi == null || k.GetParameters().Length == ile)) mi = k;
                m[nazwa + ile] = mi;
            }
            return mi;
        }

        /// <summary>Calls the named method with the argument, or without it where the method takes none.</summary>
        internal void Wywolaj(string nazwa, object[] argumenty)
        {
            MethodInfo mi = Metoda(nazwa, argumenty.Length);
            if (mi == null) return;
            object[] a = mi.GetParameters().Length == 0 ? new object[0] : argumenty.Length == 1 ? argumenty : new object[] { null };
            try { mi.Invoke(this, a); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>Runs the routine to its first yield; it then resumes in the frame loop. An inactive
        /// object starts none.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unity also logs an error when a coroutine is started on an inactive object; here
            // null is returned with no message.
            if (!gameObject.activeInHierarchy) return null;
            Coroutine c = new Coroutine { rutyna = routine, wlasciciel = this };
            Engine.rutyny.Add(c);
            Engine.Krok(c);
            return c;
        }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        internal Transform rodzic;
        internal List<Transform> dzieci = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Setting it keeps the world position, rotation and scale, as Unity does.</summary>
        public Transform parent
        {
            get { return rodzic; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (rodzic != null) rodzic.dzieci.Remove(this);
                rodzic = value;
                if (value != null) value.dzieci.Add(this);
                Vector3 ps = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
                rotation = r;
                position = p;
            }
        }

        internal Vector3 lossyScale { get { return rodzic == null ? localScale : Vector3.Scale(rodzic.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return rodzic == null ? localPosition : rodzic.position + rodzic.rotation * Vector3.Scale(rodzic.lossyScale, localPosition); }
            set
            {
                if (rodzic == null) { localPosition = value; return; }
                Vector3 l = Quaternion.Inverse(rodzic.rotation) * (value - rodzic.position), s = rodzic.lossyScale;
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return rodzic == null ? localRotation : rodzic.rotation * localRotation; }
            set { localRotation = rodzic == null ? value : Quaternion.Inverse(rodzic.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        /// <summary>Turns the z axis toward the point, with y toward the world's up.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }
    }
}
