// The training camp slots of a player card
public enum eSelfCampSlot
{
	/// <summary>
	/// Values 0~2 index the three camp slots; keep their order.
	/// </summary>
	slot_0,
	slot_1,
	slot_2
}
