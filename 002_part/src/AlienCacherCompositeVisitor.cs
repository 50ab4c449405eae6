/*
 * Counts how many game objects in one composite carry each of the sixteen alien names, in the
 * slots given by AlienCacherSequenceVisitor.getArrayIndex; reset zeroes the counts between
 * composites.
 */
using System;
[Serializable]
public class AlienCacherCompositeVisitor : AbstractCompositeAlienVisitor
{
	public int[] alienCount;
	public  AlienCacherCompositeVisitor()
	{
		this.alienCount = new int[16];
	}
	public override void alienGameObject(UnityEngine.GameObject alien)
	{
		if (alien)
		{
			int arrayIndex = AlienCacherSequenceVisitor.getArrayIndex(alien.name);
			if (arrayIndex > -1)
			{
				this.alienCount[arrayIndex]++;
			}
		}
	}
	public virtual void  reset()
	{
		for (int i = 0; i < 16; i++)
		{
			this.alienCount[i] = 0;
		}
	}
}
