using UnityEngine;

public class btnPauzaOff : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	    
	}

    void OnClick()
    {
        // Hands the pause button press to Master.Pauza.
        Master.instance.Pauza();

    }
    
}
