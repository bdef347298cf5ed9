using UnityEngine;

public class btnExit : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}

    void OnClick()
    {
        // Quits the application; the editor ignores this call.
        Application.Quit();
    }
}
