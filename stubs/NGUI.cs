// Stand-in for the NGUI plug-in's widgets: they keep what the scripts set; nothing is drawn.
using UnityEngine;

public class UIFont : MonoBehaviour { }

public class UILabel : MonoBehaviour
{
    public enum Effect { None, Outline }
    public string text;
    public UIFont bitmapFont;
    public Effect effectStyle;
    /// <summary>Nothing is drawn here, so there is nothing to redraw.</summary>
    public void MarkAsChanged() { }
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
