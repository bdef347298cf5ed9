/*
 * Click opens the Play Games achievements screen, and does nothing unless the player is signed in.
 */
using UnityEngine;

public class btnAchiv : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}

    void OnClick()
    {
        if (PlayGameServices.isSignedIn())
        {
            
            PlayGameServices.showAchievements();
        }
    }
}
