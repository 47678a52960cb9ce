using UnityEngine;

/// <summary>The player's radar: a blip for each target, carried along as the target's child.</summary>
public class Radar : MonoBehaviour
{
	public GameObject blipPrefab;

	public void createRadarObjects (GameObject target)
	{
		GameObject blip = Instantiate (blipPrefab, target.transform.position, Quaternion.identity) as GameObject;
		blip.transform.parent = target.transform;
	}
}
