using UnityEngine;

public class btnClodeWin : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
    void OnClick()
    {
        // Closes the open windows through Master.
        Master.instance.ZamknijOkna();
    }
	
}
