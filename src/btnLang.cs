/*
 * Click passes this button's id to WinLAnguage.Wybrany as the chosen language index.
 */
using UnityEngine;

public class btnLang : MonoBehaviour
{
    public int id;
    public WinLAnguage WindLanguageSkr;
	// Use this for initialization
	void Start ()
    {
	
	}

    void OnClick()
    {
        WindLanguageSkr.Wybrany(id);
    }
}
