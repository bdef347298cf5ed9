using UnityEngine;
using System.Collections;

/// <summary>A flying enemy's flight: while enabled it attacks every CoIle seconds.</summary>
public class Latanie : MonoBehaviour {

    public delegate void Atack();
    public event Atack JestAtak;
    public float CoIle = 3f;

    void OnEnable()
    {
        StartCoroutine(Atakuj());
    }
    IEnumerator Atakuj()
    {
        while (true)
        {
            yield return new WaitForSeconds(CoIle);
            if (JestAtak != null)
            {
                JestAtak();
            }
        }
    }
}
