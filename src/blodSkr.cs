/*
 * When spawned, turns trans to face Master.instance.MiejsceBoom with its z flattened to 0.
 */
using UnityEngine;

public class blodSkr : MonoBehaviour
{
    public Transform trans;

	void OnSpawned ()
    {
        Vector3 Pos = Master.instance.MiejsceBoom;
        Pos.z = 0;
        trans.LookAt(Pos);
	}
}
