/*
 * Level values shared through instance; MonetkaUI adds KasaDoPrzekaz to Master's coins each time
 * it spawns.
 */
using UnityEngine;

public class LewelSpawn : MonoBehaviour {

    public static LewelSpawn instance;
    public int KasaDoPrzekaz;
    public int RodzajAmmo;
    public Transform[] BazaTut;
    public Transform[] Wiezniowie;
    public Transform[] MebleWiezien;

    void Awake()
    {
        instance = this;
    }
}
