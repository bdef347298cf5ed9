using UnityEngine;
using System;

/// <summary>
/// The chosen language: its texts by id and its font. Setting one saves it and raises FontCheck so
/// that the labels refresh.
/// </summary>
public class Org : MonoBehaviour {

    public static Org instance;
    public delegate void FontSetupD();
    public static event FontSetupD FontCheck;
    public string[] Teksty;
    public int[] AchivTitle;
    public UIFont WybranyFont;
    public int WybranyJezyk;
    public int LewelAchieved;
    public TextAsset[] Jezyki;
    public UIFont[] Fonty;

    void Awake()
    {
        instance = this;
        SetupLenguage(PlayerPrefs.GetInt("Jezyk", 0));
    }
    public void SetupLenguage(int i)
    {
        WybranyJezyk = i;
        Teksty = Jezyki[i].text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
        WybranyFont = Fonty[i];
        PlayerPrefs.SetInt("Jezyk", i);
        if (FontCheck != null)
        {
            FontCheck();
        }
    }
}
