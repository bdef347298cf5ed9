// Stand-in for the Unity engine's 2D physics: bodies moved by their velocity under gravity each fixed
// step, colliders, and Physics2D.Raycast. Contacts are not detected: the host sends OnTriggerEnter2D
// and OnCollisionEnter2D with SendMessage.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Degrees a second about z.</summary>
        public float angularVelocity;
        public float mass = 1;
        public float gravityScale = 1;
        public bool fixedAngle;
        Vector2 sila;

        /// <summary>Acts through the next fixed step.</summary>
        public void AddForce(Vector2 force) { sila = sila + force; }

        internal void Krok(float dt)
        {
            velocity = velocity + (Physics2D.gravity * gravityScale + sila / mass) * dt;
            sila = Vector2.zero;
            transform.position = transform.position + new Vector3(velocity.x * dt, velocity.y * dt, 0);
            if (!fixedAngle && angularVelocity != 0)
                transform.rotation = Quaternion.Euler(0, 0, angularVelocity * dt) * transform.rotation;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>How far along the ray it is met, 0 from inside, or -1.</summary>
        internal abstract float Traf(Vector2 o, Vector2 d, float zasieg);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float Traf(Vector2 o, Vector2 d, float zasieg)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            Vector2 m = o - (Vector2)transform.position;
            float b = m.x * d.x + m.y * d.y, c = m.x * m.x + m.y * m.y - r * r;
            if (c <= 0) return 0;
            float delta = b * b - c;
            if (delta < 0) return -1;
            float t = -b - (float)Math.Sqrt(delta);
            return t >= 0 && t <= zasieg ? t : -1;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override float Traf(Vector2 o, Vector2 d, float zasieg)
        {
            Quaternion odwr = Quaternion.Inverse(transform.rotation);
            Vector3 s = transform.lossyScale, lo = odwr * ((Vector3)o - transform.position), ld = odwr * (Vector3)d;
            float[] oo = { lo.x / s.x, lo.y / s.y }, dd = { ld.x / s.x, ld.y / s.y }, pol = { size.x / 2, size.y / 2 };
            float od = 0, doo = zasieg;
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(dd[i]) < 1e-7f)
                {
                    if (Math.Abs(oo[i]) > pol[i]) return -1;
                    continue;
                }
                float t1 = (-pol[i] - oo[i]) / dd[i], t2 = (pol[i] - oo[i]) / dd[i];
                od = Math.Max(od, Math.Min(t1, t2));
                doo = Math.Min(doo, Math.Max(t1, t2));
            }
            return od <= doo ? od : -1;
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other, Vector2 relativeVelocity)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
        }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Vector2 relativeVelocity { get; private set; }
    }

    /// <summary>
    /// Unlike Unity's RaycastHit2D, this stub has no implicit conversion to bool and no distance,
    /// normal or fraction. A miss shows only as a null collider.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        /// <summary>The nearest enabled collider of an active object on the mask's layers that the ray meets.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D wynik = new RaycastHit2D();
            Vector2 d = direction.normalized;
            float najblizej = float.MaxValue;
            foreach (GameObject go in Engine.obiekty)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.komponenty)
                {
                    Collider2D k = c as Collider2D;
                    if (k == null || !k.enabled) continue;
                    float t = k.Traf(origin, d, distance);
                    if (t >= 0 && t < najblizej)
                    {
                        najblizej = t;
                        wynik.collider = k;
                        wynik.point = origin + d * t;
                    }
                }
            }
            return wynik;
        }
    }
}
