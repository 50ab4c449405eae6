/*
 * Holds one alien and two life values: originalLife as read at init, and computedLife, which
 * callers lower ahead of real damage and recompute caps at the alien's current life.
 */
using System;
[Serializable]
public class HeatSeekingInfo
{
	public AlienInfo alienInfo;
	public int originalLife;
	public int computedLife;
	public virtual void  init(AlienInfo _alienInfo)
	{
		alienInfo = _alienInfo;
		originalLife = alienInfo.life;
		computedLife = originalLife;
	}
	public virtual void  recompute()
	{
		if (computedLife > alienInfo.life)
		{
			computedLife = alienInfo.life;
		}
	}
	public virtual void  reset()
	{
		this.alienInfo = null;
	}
}
