/*
 * Click sends the PowerUpy name at index Wybrany to Master.instance.PowerUp.
 */
using UnityEngine;

public class btnPowerUpowy : MonoBehaviour
{
    public string[] PowerUpy;
    public int Wybrany;
    // Use this for initialization
    void Start ()
    {
	    
	}

    void OnClick()
    {
        Master.instance.PowerUp(PowerUpy[Wybrany]);
    }
}
