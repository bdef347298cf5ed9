/*
 * Relays hit events and weapon triggers to the player. While enabled it listens to Master.getHit
 * and answers each hit with a short flicker that swaps the visibility of AddElement and
 * WylaczElem. Its Fire0 to Fire5 methods pass through to PlayerClass only for the weapon type
 * currently selected.
 */
using UnityEngine;
using System.Collections;

public class AnimPrzakaznik : MonoBehaviour {

    public PlayerClass PlayerSkr;
    public GameObject[] AddElement;
    public GameObject[] WylaczElem;
    void OnEnable()
    {
        // Hides AddElement so the flicker starts from the normal look; the handler added below is
        // removed in OnDisable, so a disabled instance gets no hits.
        foreach (GameObject o in AddElement)
        {
            o.SetActive(false);
        }
        Master.getHit += new Master.GetHit(this.GetHit);
    }
    void OnDisable()
    {
        Master.getHit -= new Master.GetHit(this.GetHit);
    }
    void GetHit()
    {
        StartCoroutine(Oberwal());
    }
   /// <summary>
   /// Shows AddElement and hides WylaczElem for 0.05 s three times, with 0.02 s of the normal look
   /// between, about 0.19 s in all, and finishes in the normal look; hits that arrive close
   /// together start coroutines that can interleave.
   /// </summary>
   IEnumerator Oberwal()
    {
       foreach (GameObject o in AddElement)
       {
           o.SetActive(true);
       }
       foreach (GameObject o in WylaczElem)
       {
           o.SetActive(false);
       }
        yield return new WaitForSeconds(0.05f);
        foreach (GameObject o in AddElement)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in WylaczElem)
        {
            o.SetActive(true);
        }

        yield return new WaitForSeconds(0.02f);
        foreach (GameObject o in AddElement)
        {
            o.SetActive(true);
        }
        foreach (GameObject o in WylaczElem)
        {
            o.SetActive(false);
        }

        yield return new WaitForSeconds(0.05f);
        foreach (GameObject o in AddElement)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in WylaczElem)
        {
            o.SetActive(true);
        }
        yield return new WaitForSeconds(0.02f);
        foreach (GameObject o in AddElement)
        {
            o.SetActive(true);
        }
        foreach (GameObject o in WylaczElem)
        {
            o.SetActive(false);
        }

        yield return new WaitForSeconds(0.05f);
        foreach (GameObject o in AddElement)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in WylaczElem)
        {
            o.SetActive(true);
        }
    }
    /// <summary>
    /// Each FireN forwards only when RodzajBroni equals N, so a call meant for another weapon type
    /// is ignored.
    /// </summary>
    void Fire0()
    {
        if (PlayerSkr.RodzajBroni == 0 )
        {        
           PlayerSkr.Fire0();
        }
    }
    void Fire1()
    {
        if (PlayerSkr.RodzajBroni == 1)
        {    
           PlayerSkr.Fire1();
        }
    }
    void Fire2()
    {
        if (PlayerSkr.RodzajBroni == 2)
        { 
           PlayerSkr.Fire2();
        }
    }
    void Fire3()
    {
        if (PlayerSkr.RodzajBroni == 3)
        {    
           PlayerSkr.Fire3();
        }
    }
    void Fire4()
    {
        if (PlayerSkr.RodzajBroni == 4)
        {    
          PlayerSkr.Fire4();      
        }
    }
    void Fire5()
    {
        if (PlayerSkr.RodzajBroni == 5)
        {    
           PlayerSkr.Fire5();
        }
    }
    /// <summary>
    /// Plays the reload clip only for weapon type 3, on the second bank at pitch 1 and volume 1.
    /// </summary>
    void SoundReload()
    {
        if (PlayerSkr.RodzajBroni == 3)
        {
            AudioManager.instance.Audio2S(Master.instance.Audio_GunReload, 1f, 1);
        }
    }
    void SpamujBohatera()
    {
        StartCoroutine(Master.instance.SpamujPrzySamoch());
    }
    void Smierc()
    {
    }
}
