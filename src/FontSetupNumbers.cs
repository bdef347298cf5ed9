/*
 * Works like FontSetup but changes only the font and outline style, leaving the label's text as it
 * is. It reapplies them at Start, on enable when Org exists, and on Org.FontCheck.
 */
using UnityEngine;
using System.Collections;

public class FontSetupNumbers : MonoBehaviour {

    public UILabel Label;
    void Start ()
    {
        UstawFonty();	
	}
    void OnEnable()
    {
        // A disable during ResetujFont stops the coroutine while the label is still off, so the
        // label is switched back on here.
        Label.enabled = true;
        if (Org.instance != null)
        {
            UstawFonty();
        }
        Org.FontCheck += new Org.FontSetupD(Setup);
    }
    void OnDisable()
    {
        Org.FontCheck -= new Org.FontSetupD(Setup);
    }
    void Setup()
    {
        UstawFonty();
    }
    void UstawFonty()
    {
        Label.bitmapFont = Org.instance.WybranyFont;
        Label.MarkAsChanged();
        if (Org.instance.WybranyJezyk == 1 || Org.instance.WybranyJezyk == 6)
        {
            Label.effectStyle = UILabel.Effect.None;
        }
        else
        {
            Label.effectStyle = UILabel.Effect.Outline;
        }
        StartCoroutine(ResetujFont());
    }
    IEnumerator ResetujFont()
    {
        Label.enabled = false;
        yield return null;
        Label.enabled = true;
    }
}
