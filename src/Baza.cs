using UnityEngine;

/// <summary>The base: bazaKoniec is raised when it ends.</summary>
public class Baza : MonoBehaviour {

    public static Baza instance;
    public delegate void KoniecBazy();
    public event KoniecBazy bazaKoniec;

    void Awake()
    {
        instance = this;
    }
    void OnDisable()
    {
        if (bazaKoniec != null)
        {
            bazaKoniec();
        }
    }
}
