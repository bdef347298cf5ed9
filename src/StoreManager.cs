using UnityEngine;

public class StoreManager : MonoBehaviour {

    public static StoreManager instance;
    /// <summary>Upgrade levels by item; [5] is the hearts.</summary>
    public int[] UpgrateItems;
    public int IleUratowLadies;

    void Awake()
    {
        instance = this;
    }
}
