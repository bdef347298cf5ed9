/*
 * Click calls BtnClick, Koniec and ZamknijOkna on Master.instance, in that order.
 */
using UnityEngine;

public class btnGoToMenu : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
    void OnClick()
    {
        Master.instance.BtnClick();
        Master.instance.Koniec();
        Master.instance.ZamknijOkna();
    }

}
