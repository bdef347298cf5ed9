// Stand-in for the NGUI plug-in's widgets: they keep what the scripts set; nothing is drawn.
using UnityEngine;

public class UIFont : MonoBehaviour { }

public class UILabel : MonoBehaviour
{
    public enum Effect { None, Shadow, Outline }
    public string text;
    public UIFont bitmapFont;
    public Effect effectStyle;
    /// <summary>How many times the label was marked for a redraw.</summary>
    public int changes { get; private set; }
    public void MarkAsChanged() { changes++; }
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1;
}

public class UIToggle : MonoBehaviour
{
    public bool value;
    public bool startsActive;
}
