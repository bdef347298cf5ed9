/*
 * Shows a pooled bonus-score popup of up to three digits at the screen point over a world
 * position. When spawned, it reads the score and position from Master and places itself through
 * the GUI camera. It then restarts its animation, enables one object per digit and shifts the coin
 * sprite past the last shown digit. Koniec returns the popup to the "UI" pool one frame later.
 * SpamujMonetke hands the amount to LewelSpawn and spawns a coin.
 */
using UnityEngine;

using System.Collections;



public class Bonus_1 : MonoBehaviour 

{

    public GameObject[] liczba0;

    public GameObject[] liczba1;

    public GameObject[] liczba2;



    public GameObject[] Miejsca;

    public Animation Aim;

    public Transform Target;

    public Camera worldCamera;

    public Camera guiCamera;

    public Transform trans;

    public Transform SpritCoin;

    public Transform Coin;



    private Vector3 tarrget;

    private int kasa;



    void Awake()

    {

        // Overrides any inspector-assigned cameras, so LateUpdate1 maps with Master's world and UI
        // cameras.
        worldCamera = Master.instance.WorldCam;

        guiCamera = Master.instance.UICAm;

    }



    void LateUpdate1()

    {

        // Maps world to viewport, then to GUI-camera world space, keeping trans's own z. Score
        // calls this once per spawn, so the popup does not follow a moving target.
        Vector3 tmpCoords = worldCamera.WorldToViewportPoint(tarrget);

        tmpCoords = guiCamera.ViewportToWorldPoint(tmpCoords);

        trans.position = new Vector3(tmpCoords.x, tmpCoords.y, trans.position.z);

    }



    void OnSpawned()

    {

        transform.localScale = new Vector3(0.41f, 0.41f, 0.41f);

        Score(Master.instance.Bonus_Score, Master.instance.BonusPozycja);

    }

    public void Score(float score, Vector3 poz)

    {

        // Rounds up: a score of 42.3 gives kasa 43. That lights liczba0[4] and liczba1[3], hides
        // Miejsca[2] and puts the coin at x 137.
        kasa = Mathf.CeilToInt(score);

        tarrget = poz;

        LateUpdate1();

        Aim.Rewind();

        Aim.Play();



        // Digits come from the rounded-up amount's text; scores above 999 show only the first
        // three digits.
        string s = kasa.ToString();

        Miejsca[0].SetActive(true);

        Miejsca[1].SetActive(true);

        Miejsca[2].SetActive(true);



        float poprawa = 0f;



        {

            string U = s[0].ToString();

            int i0 = int.Parse(U); int cyfra = 0;

            poprawa = 98f;

            // Each digit array is indexed by digit value, so only the entry matching the digit
            // stays active.
            foreach (var item in liczba0)

            {

                if (cyfra == i0)

                    item.SetActive(true);

                else

                    item.SetActive(false);

                cyfra++;

            }

        }

        // These tests use the unrounded score while the digits come from kasa. For example, 9.5
        // becomes "10" and passes score > 9, so s[1] exists.
        if (score > 9)

        {

            string U = s[1].ToString();

            int i1 = int.Parse(U); int cyfra = 0;

            poprawa = 137f;

            foreach (var item in liczba1)

            {

                if (cyfra == i1)

                    item.SetActive(true);

                else

                    item.SetActive(false);

                cyfra++;

            }

        }

        else

        {

            Miejsca[1].SetActive(false);

        }

        if (score > 99)

        {

            string U = s[2].ToString();

            int i2 = int.Parse(U); int cyfra = 0;

            poprawa = 178f;

            foreach (var item in liczba2)

            {

                if (cyfra == i2)

                    item.SetActive(true);

                else

                    item.SetActive(false);

                cyfra++;

            }

        }

        else

        {

            Miejsca[2].SetActive(false);

        }



        // The coin's x follows the highest shown place: 98, 137 or 178 for one, two or three
        // digits.
        SpritCoin.localPosition = new Vector3(poprawa, SpritCoin.localPosition.y, SpritCoin.localPosition.z);



    }



    void Koniec()

    {

        StartCoroutine(Zakoncz());

    }



    IEnumerator Zakoncz()

    {

        // Waits one frame before despawning trans and deactivating the object.
        yield return null;

        PathologicalGames.PoolManager.Pools["UI"].Despawn(trans);

        gameObject.SetActive(false);

    }

    void SpamujMonetke()

    {

        // Passes the rounded amount to LewelSpawn, then spawns the coin at the coin sprite's
        // current position.
        LewelSpawn.instance.KasaDoPrzekaz = kasa;

        PathologicalGames.PoolManager.Pools["UI"].Spawn(Coin, SpritCoin.position, Quaternion.identity);

    }

}
