/*
 * Language-choice window that pops from scale 0.1 to 1.1 with BackInOut easing each time it is
 * enabled, and two frames later switches on the toggle for Org.instance.WybranyJezyk. Wybrany
 * passes a new choice to Org.instance.SetupLenguage. Close stops any running tween, shrinks the
 * window and destroys it.
 */
using System.Collections;
using UnityEngine;

public class WinLAnguage : MonoBehaviour
{
    public UIToggle[] Btny;
    private GoTween teeen;
    void OnEnable()
    {
        StartCoroutine(StartOpoz());
        Open();
    }
    IEnumerator StartOpoz()
    {
        yield return null;
        yield return null;
        // WybranyJezyk is used directly as an index, so Btny must hold one toggle per language in
        // id order.
        Btny[Org.instance.WybranyJezyk].value = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Wybrany(int i)
    {
        Btny[i].startsActive = true;
        print("i");
        if (i != Org.instance.WybranyJezyk)
        {
            Org.instance.SetupLenguage(i);
        }
    }
    public void Open()
    {
        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        Go.defaultEaseType = GoEaseType.BackInOut;
        teeen = Go.to(transform, 1.1f, new GoTweenConfig()
                        .scale(new Vector3(1.1f, 1.1f, 1.1f))
                        );
    }
    public void Close()
    {
        if (teeen != null)
        {
            teeen.destroy();
        }
        // Go.defaultEaseType is global, so Close sets Linear here, just as Open sets BackInOut,
        // before starting its own tween.
        Go.defaultEaseType = GoEaseType.Linear;
        teeen = Go.to(transform, 0.1f, new GoTweenConfig()
                        .scale(new Vector3(0.1f, 0.1f, 0.1f))
                        .onComplete(c => onKomplet())
                        );
    }
    void onKomplet()
    {
        Destroy(gameObject);
    }
}
