/*
 * Click opens the Play Games leaderboards screen, and does nothing unless the player is signed in.
 */
using UnityEngine;

public class btnLeaderB : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
    void OnClick()
    {
        if (PlayGameServices.isSignedIn())
        {
            
            PlayGameServices.showLeaderboards();
        }
    }
	
}
