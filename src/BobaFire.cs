/*
 * Each time the object is enabled, the fire area grows from StartSize to EndSize, and the object
 * hides itself when that scale tween ends. While it is active, each trigger contact with an object
 * on layer 17 or 23 can spawn a FirePref from the "P" pool. It spawns at most one per distinct
 * contact position recorded since the object was enabled.
 */
using UnityEngine;


using System.Collections.Generic;



public class BobaFire : MonoBehaviour 

{

    public float StartSize;

    public float EndSize;

    public float timee;

    public Transform trans;

    private GoTween _tween;

    public int kontaky;

    public List<Vector2> pozycje;



    void OnEnable()

    {

        pozycje.Clear();

        // Destroys any tween left over from a previous activation, so only one scale tween drives
        // trans at a time.
        if (_tween != null)

        {

            _tween.destroy();

        }

        trans.localScale = new Vector3(StartSize, StartSize, StartSize);

        // This sets Go's static default ease, so it applies to every tween created afterwards that
        // sets no ease, not just this one.
        Go.defaultEaseType = GoEaseType.QuadOut;

        _tween = Go.to(trans.transform, timee, new GoTweenConfig()

            .scale(EndSize, false)

            .onComplete(c => KoniecSkalowania())

            );

        AudioManager.instance.Audio2S(Master.instance.Audio_Molotow, 1f, 1f);

    }



    void KoniecSkalowania()

    {

        gameObject.SetActive(false);

    }

	
	void Update () 

    {

	
	}



    void OnTriggerEnter2D(Collider2D other)

    {

        if (other != null)

        {

            if (other.gameObject.layer == 17 || other.gameObject.layer == 23)

            {

                // Counts every qualifying contact, repeats included, while pozycje only collects
                // distinct positions.
                kontaky += 1;

                Vector2 poz = new Vector2(other.transform.position.x, other.transform.position.y);

                bool znalazlem = false;

                foreach (var item in pozycje)

                {

                    // Vector2 == is Unity's approximate comparison, so positions within a tiny
                    // distance of a recorded one count as already handled.
                    if (poz == item)

                    {

                        znalazlem = true;

                    }

                }

                if (znalazlem == false)

                {

                    pozycje.Add(poz);

                    PathologicalGames.PoolManager.Pools["P"].Spawn(Master.instance.FirePref, other.transform.position, Quaternion.identity);

                }

            }

        }

    }

}
