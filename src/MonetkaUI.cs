using UnityEngine;
/// <summary>
/// The reward popup's coin in pool UI: hands the amount that Bonus_1 set over to Master's coins.
/// </summary>
public class MonetkaUI : MonoBehaviour {
    void OnSpawned()
    {
        Master.instance.Coins += LewelSpawn.instance.KasaDoPrzekaz;
        PathologicalGames.PoolManager.Pools["UI"].Despawn(transform);
    }
}
