/*
 * Gives other scripts the shop, bank toggle and bank slider through instance; ShopButton only
 * shows the shop.
 */
using UnityEngine;

public class IntManager : MonoBehaviour {

    public static IntManager instance;
    public GameObject Sklep;
    public UIToggle BankTogle;
    public Przewijak przeijakBank;

    void Awake()
    {
        instance = this;
    }
    public void ShopButton()
    {
        Sklep.SetActive(true);
    }
}
