/*
 * Keeps a UI element next to a world target. Each LateUpdate it projects a point one unit right of
 * Target through the world camera into viewport space, then back out through the UI camera, and
 * keeps its own z. Kont is hidden while the world camera's orthographic size is above 11.
 */
using UnityEngine;

public class UIBazaTut : MonoBehaviour
{

	public Camera UI;
	public Camera CWorld;
	public Transform Target;
	public Transform trans;
	public Transform Kont;
	// Use this for initialization
	void Start ()
	{
		this.trans = this.transform;
		this.UI = Master.instance.UICAm;
		this.CWorld = Master.instance.WorldCam;
		this.trans.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
	}

	void LateUpdate ()
	{
		if (Target != null) {
			if (this.CWorld.orthographicSize > 11f && this.Kont.gameObject.activeSelf) {
				this.Kont.gameObject.SetActive (false);
			}
			
			if (this.CWorld.orthographicSize <= 11f && !this.Kont.gameObject.activeSelf) {
				this.Kont.gameObject.SetActive (true);
			}

			Vector3 TempPoz = this.CWorld.WorldToViewportPoint (new Vector3 (this.Target.position.x + 1f, this.Target.position.y, this.Target.position.z));
			TempPoz = this.UI.ViewportToWorldPoint (TempPoz);

			this.trans.position = new Vector3 (TempPoz.x, TempPoz.y, this.trans.position.z);
		}
	}
}
