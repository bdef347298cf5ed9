using UnityEngine;

/// <summary>Slides its panel by whole pages.</summary>
public class Przewijak : MonoBehaviour {

    public float Strona = 500f;

    public void wLewo()
    {
        Go.to(transform, 0.3f, new GoTweenConfig().localPosition(new Vector3(-Strona, 0, 0), true));
    }
}
