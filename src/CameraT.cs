using UnityEngine;

/// <summary>
/// The world camera follows the player, moved by PozXKamery and PozYKamery, zoomed out by
/// Przyblizenie, and shaken for a while after Shake.
/// </summary>
public class CameraT : MonoBehaviour {

    public static CameraT instance;
    public float Przyblizenie;
    public float PozXKamery;
    public float PozYKamery;
    private float rozmiar;
    private float sila;
    private float czas;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        rozmiar = Master.instance.WorldCam.orthographicSize;
    }
    public void Shake(float sila, float czas)
    {
        this.sila = sila;
        this.czas = czas;
    }
    void LateUpdate()
    {
        Transform kam = Master.instance.WorldCam.transform;
        Vector3 cel = Master.instance.Player.position + new Vector3(PozXKamery, PozYKamery, 0);
        if (czas > 0)
        {
            czas -= Time.deltaTime;
            cel = cel + new Vector3(Random.Range(-sila, sila), Random.Range(-sila, sila), 0);
        }
        kam.position = new Vector3(cel.x, cel.y, kam.position.z);
        Master.instance.WorldCam.orthographicSize = rozmiar + Przyblizenie;
    }
}
