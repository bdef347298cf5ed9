// Stand-in for the PoolManager plug-in: named pools that reuse despawned instances of a prefab, and its
// LookAtConstraint.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();

        /// <summary>The host's call: a new pool under that name, in place of any before it.</summary>
        public static SpawnPool Create(string poolName)
        {
            SpawnPool p = new GameObject(poolName).AddComponent<SpawnPool>();
            Pools[poolName] = p;
            return p;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<Transform, List<Transform>> instancje = new Dictionary<Transform, List<Transform>>();
        readonly HashSet<Transform> wolne = new HashSet<Transform>();

        /// <summary>Reuses a despawned instance of the prefab or makes one, places and activates it,
        /// then sends OnSpawned to it and its active children.</summary>
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            List<Transform> lista;
            if (!instancje.TryGetValue(prefab, out lista)) instancje[prefab] = lista = new List<Transform>();
            Transform t = lista.Find(i => wolne.Contains(i) && i.gameObject != null);
            if (t != null)
            {
                wolne.Remove(t);
                t.position = pos;
                t.rotation = rot;
            }
            else
            {
                t = (Transform)Instantiate(prefab, pos, rot);
                lista.Add(t);
            }
            t.gameObject.SetActive(true);
            t.gameObject.Rozeslij("OnSpawned");
            return t;
        }

        /// <summary>Sends OnDespawned and deactivates it; an instance of this pool waits for reuse.</summary>
        public void Despawn(Transform instance)
        {
            if (wolne.Contains(instance)) return;
            instance.gameObject.Rozeslij("OnDespawned");
            instance.gameObject.SetActive(false);
            foreach (List<Transform> l in instancje.Values)
                if (l.Contains(instance)) wolne.Add(instance);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(Pozniej(instance, seconds));
        }

        IEnumerator Pozniej(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(instance);
        }
    }

    /// <summary>Turns its transform to face the target each frame.</summary>
    public class LookAtConstraint : MonoBehaviour
    {
        public Transform target;

        void LateUpdate()
        {
            if (target != null) transform.LookAt(target.position);
        }
    }
}
