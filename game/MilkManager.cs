using UnityEngine;

/// <summary>
/// The milk shop: once MilkTank_Fill has opened it, a vehicle that reaches it loads the bottles the
/// customers need, and the shop closes again. MilkCustomer counts the deliveries in DropPointsLeft.
/// </summary>
public class MilkManager : MonoBehaviour
{
	public int MilkBottles_Required;
	public int MilkBottles_Current;
	public int DropPointsLeft;

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Vehicle") {
			MilkBottles_Current = MilkBottles_Required;
			collider.enabled = false;
		}
	}
}
