/*
 * Click opens a fixed web page in an Android web view through EtceteraAndroid.
 */
using UnityEngine;

public class btnOtherGame : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}

    void OnClick()
    {
        EtceteraAndroid.showWebView("http://gamestudio.example");
    }
}
