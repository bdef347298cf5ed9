using UnityEngine;

/// <summary>An enemy: listed in Master.EnemyList while enabled; at no life left it is shot down once, with its reward.</summary>
public class Wrog : MonoBehaviour {

    public int Zycie;
    public int Nagroda;
    public bool zbity;
    public GameObject OczkoL;
    public GameObject OczkoR;

    void OnEnable()
    {
        Master.instance.EnemyList.Add(transform);
    }
    void OnDisable()
    {
        Master.instance.EnemyList.Remove(transform);
    }
    public void Dostalem(int ile)
    {
        Zycie -= ile;
        if (Zycie <= 0)
        {
            Gin();
        }
    }
    public void Gin()
    {
        if (zbity)
        {
            return;
        }
        zbity = true;
        Master.instance.Bonus1Ff(Nagroda, transform.position);
        Master.instance.EnemyList.Remove(transform);
    }
    public void WylOczkoL()
    {
        OczkoL.SetActive(false);
    }
    public void WylOczkoR()
    {
        OczkoR.SetActive(false);
    }
}
