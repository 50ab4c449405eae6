/*
 * Tracks live aliens through pool callbacks and picks targets for heat-seeking shots. created and
 * freed keep one HeatSeekingInfo per AlienInfo in a pooled array. getTarget keeps its current
 * target until that target's predicted life drops below zero, then scans for a new one and books
 * each shot's damage against the chosen alien. recompute lowers predicted life to the actual life,
 * and reset returns the entries and empties the array.
 */
using System;
[Serializable]
public class HeatSeekerHandler : PoolComponentListener
{
	private NonOrderedPooledArray heatSeekingInfos;
    /// <summary>
    /// size and index are scratch fields reused by every method; nothing in them carries meaning
    /// between calls.
    /// </summary>
    private int size;
    private int index;
    /// <summary>
    /// Kept across calls, so shots stay on one alien until its predicted life falls below zero or
    /// it is freed.
    /// </summary>
    private HeatSeekingInfo currentHeatSeekingInfo;
	private Controller controller;
	public  HeatSeekerHandler(Controller controller)
	{
		this.controller = controller;
		this.heatSeekingInfos = new NonOrderedPooledArray(new HeatSeekingInfoFactory(), 30, 10, 30);
	}
	public virtual void  created(InfoComponent info)
	{
		AlienInfo alienInfo = info as AlienInfo;
		if (alienInfo)
		{
			HeatSeekingInfo heatSeekingInfo = heatSeekingInfos.add() as HeatSeekingInfo;
			heatSeekingInfo.init(alienInfo);
		}
	}
	public virtual void  freed(InfoComponent info)
	{
		AlienInfo alienInfo = info as AlienInfo;
		if (alienInfo)
		{
			size = heatSeekingInfos.getSize();
			if (size > 0)
			{
				index=0;
				while(index < size)
				{
					if ((heatSeekingInfos.getElement(index) as HeatSeekingInfo).alienInfo == alienInfo)
					{
						heatSeekingInfos.remove(index);
						// Only the first entry for this alien is removed.
						break;
					}
                    index++;
				}
			}
			// Drops the current target if it was this alien, so the next getTarget picks another
			// one.
			if (currentHeatSeekingInfo != null && currentHeatSeekingInfo.alienInfo == alienInfo)
			{
				currentHeatSeekingInfo = null;
			}
		}
	}
	public virtual UnityEngine.Transform getTarget(int damage)
	{
		// Rescans only when there is no target or its predicted life is negative; at exactly 0 the
		// target is kept and hit again.
		if (currentHeatSeekingInfo == null || currentHeatSeekingInfo.computedLife < 0)
		{
			size = heatSeekingInfos.getSize();
			if (size > 0)
			{
				// posY is the y of the best candidate so far, starting from the stale target's y,
				// or 0 if there is none.
				float posY=(currentHeatSeekingInfo == null ? 0 : currentHeatSeekingInfo.alienInfo.transform.position.y);
				HeatSeekingInfo heatSeekingInfo = null;
				for (index=0; index < size; index++)			
				{
					heatSeekingInfo = heatSeekingInfos.getElement(index) as HeatSeekingInfo;
					// A candidate must not be building a composite, must have its root away from
					// the origin, and must be on screen.
					if (!heatSeekingInfo.alienInfo.isBuildingComposite() && heatSeekingInfo.alienInfo.transform.root.position != UnityEngine.Vector3.zero && !controller.checkOutSideScreen(heatSeekingInfo.alienInfo))
					{
						// With no target at all, the first eligible alien is taken even if its
						// predicted life is 0 or less.
						if(currentHeatSeekingInfo == null)
						{
							currentHeatSeekingInfo = heatSeekingInfo;
							posY = currentHeatSeekingInfo.alienInfo.transform.position.y;
							continue;
						}
						else if (heatSeekingInfo.computedLife > 0)
						{
							// A candidate with life left beats a current one at 0 or below, which
							// includes the stale target that triggered the scan.
							if(currentHeatSeekingInfo.computedLife <= 0)
							{
								currentHeatSeekingInfo = heatSeekingInfo;
								posY = currentHeatSeekingInfo.alienInfo.transform.position.y;
								continue;
							}
							float heatSeekerPosY = heatSeekingInfo.alienInfo.transform.position.y;
							if (heatSeekingInfo.originalLife == currentHeatSeekingInfo.originalLife)
							{
								// With equal original life, the weaker candidate wins only when
								// the current one is below y 0 and the candidate is higher. For
								// example, with posY -3, a candidate at y -1 with less predicted
								// life is taken.
								if(heatSeekingInfo.computedLife < currentHeatSeekingInfo.computedLife && !(posY >= 0) && !(heatSeekerPosY <= posY))
								{
									currentHeatSeekingInfo = heatSeekingInfo;
									posY = heatSeekerPosY;
									continue;
								}
							}
							else if(heatSeekingInfo.originalLife > currentHeatSeekingInfo.originalLife)
							{
								// Use heatSeeker only if it is on me or if is not true that i'm them.
								if ((heatSeekerPosY >= posY && heatSeekerPosY <= 0) || (!(posY >= 0) && !(heatSeekerPosY <= 0)))
								{
									// For example, with posY -4, a tougher candidate at y -2
									// passes the first test and becomes the target.
									currentHeatSeekingInfo = heatSeekingInfo;
									posY = heatSeekerPosY;
									continue;
								}
							}
							else
							{
								// A candidate with lower original life is taken only when the
								// current one is below 0 and the candidate is above 0.
								if(!(posY >= 0) && !(heatSeekerPosY <= 0))
								{
									currentHeatSeekingInfo = heatSeekingInfo;
									posY = heatSeekerPosY;
									continue;
								}
							}
						}
					}
				}
			}
		}
		if (currentHeatSeekingInfo != null)
		{
			// Damage is booked before it lands, so once this alien's predicted life goes negative
			// the next call picks another target. The transform is still returned for this shot.
			currentHeatSeekingInfo.computedLife -= damage;
			return currentHeatSeekingInfo.alienInfo.transform;
		}
		else
		{
			return null;
		}
	}
	/// <summary>
	/// Predicted life only moves down to match real life, never back up.
	/// </summary>
	public virtual void  recompute()
	{
		size = heatSeekingInfos.getSize();
		if (size > 0)
		{
			for (index=0; index < size; index++)
			{
				(heatSeekingInfos.getElement(index) as HeatSeekingInfo).recompute();
			}
		}
	}
	/// <summary>
	/// Clears each entry's alien reference before emptying the array; currentHeatSeekingInfo is not
	/// touched here.
	/// </summary>
	public virtual void  reset()
	{
		size = heatSeekingInfos.getSize();
		if (size > 0)
		{
			for (index=0; index < size; index++)
			{
				(heatSeekingInfos.getElement(index) as HeatSeekingInfo).reset();
			}
			heatSeekingInfos.clear();
		}
	}
}
