/*
 * Shows Org.instance.Teksty[id] on a UILabel in the selected font. It applies the text and font at
 * Start, on enable once Org exists, and each time Org.FontCheck fires.
 */
using UnityEngine;
using System.Collections;

public class FontSetup : MonoBehaviour {

    public UILabel Label;
    public int id;
    void Start () {
        UstawFonty();
    }
    void OnEnable()
    {
        // OnEnable runs before Start, so Org may not exist yet; Start applies the font in that
        // case.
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
        Label.text = Org.instance.Teksty[id];
        Label.MarkAsChanged();
        // Languages 1 and 6 get no effect, and every other language gets an outline.
        if (Org.instance.WybranyJezyk == 1 ||Org.instance.WybranyJezyk == 6)
        {
            Label.effectStyle = UILabel.Effect.None;
        }
        else
        {
            Label.effectStyle = UILabel.Effect.Outline;
        }
        StartCoroutine(ResetujFont());
        
    }
    /// <summary>
    /// Hides the label for one frame and then shows it again after the change.
    /// </summary>
    IEnumerator ResetujFont()
    {
        Label.enabled = false;
        yield return null;
        Label.enabled = true;
    }
}
