/*
 * Click opens the shop, switches BankTogle on and calls przeijakBank.wLewo, then closes WindSkr
 * and destroys this button's own object.
 */
using UnityEngine;

public class btnMoreMoney : MonoBehaviour
{
    public Window WindSkr;
    // Use this for initialization
    void Start ()
    {
	
	}

    void OnClick()
    {
        IntManager.instance.ShopButton();
        IntManager.instance.BankTogle.value = true;
        IntManager.instance.przeijakBank.wLewo();
        WindSkr.Close();
        Destroy(gameObject);
    }
}
