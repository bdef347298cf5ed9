using UnityEngine;

/// <summary>A breakable item (layer 21): at no life left it shatters.</summary>
public class Items : MonoBehaviour {

    public int Zycie;

    public void Dostalem(int ile)
    {
        Zycie -= ile;
        if (Zycie <= 0)
        {
            Master.instance.SpamujSkr(transform.position);
            gameObject.SetActive(false);
        }
    }
}
