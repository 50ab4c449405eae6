/*
 * Supplies fresh HeatSeekingInfo objects to the pooled array; destroy releases nothing.
 */
using System;
[Serializable]
public class HeatSeekingInfoFactory : PoolObjectFactory
{
	public virtual object createObject()
	{
		return new HeatSeekingInfo();
	}
	public virtual void  destroy(object _object)
	{
		// Nothing to do.
	}
}
