/*
 * Plays sound clips through four banks of GameObjects, treating each bank as a rotating set of
 * three AudioSources so that a new sound does not cut off the one just started. Each method
 * advances its bank's index, loads the clip, the pitch and sometimes the volume into that source,
 * and plays it. Awake stores the instance in a static field that other scripts use to reach it.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake; the last instance to wake replaces any earlier one, and it stays null until
    /// then.
    /// </summary>
    public static AudioManager instance;
    public GameObject[] Audio1; //Postac Gracza
    public GameObject[] Audio2; //domyslny audioSourcE
    public GameObject[] Audio3; //Efekty przeciwnikow
    public GameObject[] Audio4; //Efekty specjalne np. Bomba Blimper
	/// <summary>
	/// Index of the source used last in each bank; it starts at 0, so the first call plays on
	/// element 1.
	/// </summary>
	private int a1;
	private int a2;
	private int a3; 
	private int a4;
	void Awake()
	{
        instance = this;
	}
    public void Audio1S(AudioClip a, float pichx)
    {
        // Cycles 0, 1, 2, 0, so each bank needs at least three elements, and elements past index 2
        // are never used.
        if (a1 < 2)
        {
            a1++;
        }
        else { a1 = 0; }
       // Volume is not set here, so the source keeps whatever volume it was last given, for
       // example by AudioRandom.
       Audio1[a1].audio.clip = a;
       Audio1[a1].audio.pitch = pichx;

        Audio1[a1].audio.Play();
    }
    public void Audio2S(AudioClip a, float pichx,float Volum)
    {
        if (a2 < 2)
        {
            a2++;
        }
        else { a2 = 0; }
        Audio2[a2].audio.volume = Volum;
        Audio2[a2].audio.clip = a;
        Audio2[a2].audio.pitch = pichx;
        Audio2[a2].audio.Play();
    }
    public void Audio3S(AudioClip a, float pichx,float Volum)
    {
        if (a3 < 2)
        {
            a3++;
        }
        else { a3 = 0; }
        Audio3[a3].audio.volume = Volum;
        Audio3[a3].audio.clip = a;
        Audio3[a3].audio.pitch = pichx;
        Audio3[a3].audio.Play();
    }
    /// <summary>
    /// Shares a4 with Audio4S_3D, so both rotate through the same three sources; a source that the
    /// 3D variant moved stays at that position when it is used here.
    /// </summary>
    public void Audio4S(AudioClip a, float pichx)
    {
        if (a4 < 2)
        {
            a4++;
        }
        else { a4 = 0; }
        Audio4[a4].audio.clip = a;
        Audio4[a4].audio.pitch = pichx;
        Audio4[a4].audio.Play();
    }
    public void Audio4S_3D(AudioClip a, float pichx, Vector3 poz)
    {
        if (a4 < 2)
        {
            a4++;
        }
        else { a4 = 0; }
        Audio4[a4].transform.position = poz;
        Audio4[a4].audio.clip = a;
        Audio4[a4].audio.pitch = pichx;
        Audio4[a4].audio.Play();
    }
    /// <summary>
    /// Picks one of three clips at random and plays it on bank 1, 2 or 3, chosen by ktoreZrodlo,
    /// with a random pitch; any other value of ktoreZrodlo plays nothing and leaves the indices
    /// unchanged.
    /// </summary>
    public void AudioRandom(AudioClip clip1, AudioClip clip2, AudioClip clip3, int ktoreZrodlo,float Volum = 1f)
    {
        // The integer Random.Range excludes its upper bound, so a is 0, 1 or 2 with equal chance.
        int a = Random.Range(0,3);
        // The float range includes both ends, and it reaches farther below 1 than above it.
        float pit = Random.Range(0.832f, 1.111f);
        if (ktoreZrodlo == 1)
        {
            if (a == 0)
            {
                if (a1 < 2)
                { a1++; }
                else { a1 = 0; }
                Audio1[a1].audio.clip = clip1;
                Audio1[a1].audio.pitch = pit;
                Audio1[a1].audio.volume = Volum;
                Audio1[a1].audio.Play();
            }
            else if (a == 1)
            {
                if (a1 < 2)
                { a1++; }
                else { a1 = 0; }
                Audio1[a1].audio.clip = clip2;
                Audio1[a1].audio.pitch = pit;
                Audio1[a1].audio.volume = Volum;
                Audio1[a1].audio.Play();
            }
            else if (a == 2)
            {
                if (a1 < 2)
                { a1++; }
                else { a1 = 0; }
                Audio1[a1].audio.clip = clip3;
                Audio1[a1].audio.pitch = pit;
                Audio1[a1].audio.volume = Volum;
                Audio1[a1].audio.Play();
            }
        }
        else if (ktoreZrodlo == 2)
        {
            if (a == 0)
            {
                if (a2 < 2)
                { a2++; }
                else { a2 = 0; }
                Audio2[a2].audio.clip = clip1;
                Audio2[a2].audio.pitch = pit;
                Audio2[a2].audio.volume = Volum;
                Audio2[a2].audio.Play();
            }
            else if (a == 1)
            {
                if (a2 < 2)
                { a2++; }
                else { a2 = 0; }
                Audio2[a2].audio.clip = clip2;
                Audio2[a2].audio.pitch = pit;
                Audio2[a2].audio.volume = Volum;
                Audio2[a2].audio.Play();
            }
            else if (a == 2)
            {
                if (a2 < 2)
                { a2++; }
                else { a2 = 0; }
                Audio2[a2].audio.clip = clip3;
                Audio2[a2].audio.pitch = pit;
                Audio2[a2].audio.volume = Volum;
                Audio2[a2].audio.Play();
            }
        }
        else if (ktoreZrodlo == 3)
        {
            if (a == 0)
            {
                if (a3 < 2)
                { a3++; }
                else { a3 = 0; }
                Audio3[a3].audio.clip = clip1;
                Audio3[a3].audio.pitch = pit;
                Audio3[a3].audio.volume = Volum;
                Audio3[a3].audio.Play();
            }
            else if (a == 1)
            {
                if (a3 < 2)
                { a3++; }
                else { a3 = 0; }
                Audio3[a3].audio.clip = clip2;
                Audio3[a3].audio.pitch = pit;
                Audio3[a3].audio.volume = Volum;
                Audio3[a3].audio.Play();
            }
            else if (a == 2)
            {
                if (a3 < 2)
                { a3++; }
                else { a3 = 0; }
                Audio3[a3].audio.clip = clip3;
                Audio3[a3].audio.pitch = pit;
                Audio3[a3].audio.volume = Volum;
                Audio3[a3].audio.Play();
            }
        }
    }
}
