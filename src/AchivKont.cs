/*
 * Plays the Blimp clip on the special-effects bank at once and, one frame later, sets Tytul to the
 * text found by looking id up in AchivTitle and then in Teksty.
 */
using UnityEngine;
using System.Collections;

public class AchivKont : MonoBehaviour {

    public UILabel Tytul;
    public int id;
    public AudioClip Blimp;
    void Start()
    {

    }
    public void NadajNazwe(int id)
    {
        StartCoroutine(NApisUpdate(id));
        AudioManager.instance.Audio4S(Blimp, 1);
    }
    IEnumerator NApisUpdate(int id)
    {
        yield return null;
        Tytul.text = Org.instance.Teksty[Org.instance.AchivTitle[id]];
    }
}
