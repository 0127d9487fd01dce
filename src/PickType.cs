/*
 * Holds the timing settings for one kind of fielder pick, with six preset static instances that
 * share the same data shape and differ only by their numbers. Instances are plain data and can be
 * serialized.
 */
using UnityEngine;

[VoxelBusters.RuntimeSerialization.RuntimeSerializable]
[System.Serializable]
public class PickType 
{
	public static float timeRequiredByReachEarlyNormalPickToPick=0.2f;
	public float pickAnimDuration;
	public int Fld_PickType;
	public float runUntilThisGap;
	public float startPickAnimationAtGap;
	public PickType()
	{}
	/// <summary>
	/// Takes its arguments in the same order as the fields, so each preset below reads as duration,
	/// type id, run gap, animation start gap.
	/// </summary>
	public PickType(float pickAnimDuration,int Fld_PickType,float runUntilThisGap,float startPickAnimationAtGap)
	{
		this.pickAnimDuration=pickAnimDuration;
		this.Fld_PickType=Fld_PickType;
		this.runUntilThisGap=runUntilThisGap;
		this.startPickAnimationAtGap=startPickAnimationAtGap;
	}

	/// <summary>
	/// The presets use type ids 1 to 6. All but divePick use a 0.5 run gap and a 0.5 animation
	/// start gap; divePick uses 1.0 and 8.0 and the longest duration, 1.2.
	/// </summary>
	public static PickType normalPick=new PickType(0.8f, 1, 0.5f, 0.5f);
	public static PickType divePick=new PickType(1.2f,2,1.0f,8.0f);
	public static PickType catchPick=new PickType(1.0f, 3, 0.5f, 0.5f);
	public static PickType rollingPick=new PickType(0.8f,4,0.5f,0.5f);
	public static PickType slidePickAndThrow=new PickType(1.0f,5,0.5f,0.5f);
	public static PickType runningPick=new PickType(1.0f,6,0.5f,0.5f);

}
