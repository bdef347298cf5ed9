// Stand-in for the 2D Toolkit plug-in's sprite: it keeps its colour, sorting order and scale; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;
    public Vector3 scale = new Vector3(1, 1, 1);
}
