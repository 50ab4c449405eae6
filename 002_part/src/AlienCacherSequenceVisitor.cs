/*
 * Works out how many pooled copies of each of the sixteen alien kinds to preload. For each
 * composite sequence unit it resets one shared AlienCacherCompositeVisitor, walks the unit's
 * prefab CompositeAlienInfo with it, and keeps the largest count per kind in alienMaxCount.
 * cacheObjects then asks the pool to cache that many objects under each name, so the unit visits
 * must all run before it.
 */
using System;
[Serializable]
public class AlienCacherSequenceVisitor : AbstractCompositeSequenceUnitVisitor
{
	public  AlienCacherSequenceVisitor()
	{
		this.alienCacherCompositeVisitor = new AlienCacherCompositeVisitor();
		this.alienMaxCount = new int[16];
	}
	public override void compositeSequenceUnit(CompositeSequenceUnit sequenceUnit)
	{
		// Counts are per composite, so they are cleared first; otherwise they would pile up across
		// units and inflate the maxima below.
		this.alienCacherCompositeVisitor.reset();
		CompositeAlienInfo compositeAlienInfo = (CompositeAlienInfo)sequenceUnit.compositeSequenceInfo.prefab.GetComponent(typeof(CompositeAlienInfo));
		compositeAlienInfo.visit(this.alienCacherCompositeVisitor);
		// Keeps the largest count per kind, not the sum: units holding 3 and then 5 Alfa leave
		// alienMaxCount[0] at 5.
		for (int i = 0; i < 16; i++)
		{
			if (this.alienMaxCount[i] < this.alienCacherCompositeVisitor.alienCount[i])
			{
				this.alienMaxCount[i] = this.alienCacherCompositeVisitor.alienCount[i];
			}
		}
	}
	/// <summary>
	/// Maps each index i back to the name that getArrayIndex maps to i, so the order of these
	/// branches must match getArrayIndex. For example, alienMaxCount[2] of 4 gives four
	/// cache(BabyAlfa) calls.
	/// </summary>
	public virtual void  cacheObjects(PoolComponent poolComponent)
	{
		int j = 0;
		for (int i = 0; i < 16; i++)
		{
			for (j = 0; j < this.alienMaxCount[i]; j++)
			{
				if (i == 0)
				{
					poolComponent.cache(Alfa);
				}
				else if (i == 1)
				{
					poolComponent.cache(Astrino);
				}
				else if (i == 2)
				{
					poolComponent.cache(BabyAlfa);
				}
				else if (i == 3)
				{
					poolComponent.cache(Buota);
				}
				else if (i == 4)
				{
					poolComponent.cache(Capiton);
				}
				else if (i == 5)
				{
					poolComponent.cache(Destron);
				}
				else if (i == 6)
				{
					poolComponent.cache(Eve);
				}
				else if (i == 7)
				{
					poolComponent.cache(Evetra);
				}
				else if (i == 8)
				{
					poolComponent.cache(Eyatera);
				}
				else if (i == 9)
				{
					poolComponent.cache(Gamtron);
				}
				else if (i == 10)
				{
					poolComponent.cache(Guard);
				}
				else if (i == 11)
				{
					poolComponent.cache(Kaptivon);
				}
				else if (i == 12)
				{
					poolComponent.cache(MotherKaptivon);
				}
				else if (i == 13)
				{
					poolComponent.cache(Pedastron);
				}
				else if (i == 14)
				{
					poolComponent.cache(Spidera);
				}
				else if (i == 15)
				{
					poolComponent.cache(Quena);
				}
			}
		}
	}
	
	[NonSerialized]
	public const string Alfa = "Alfa";
	[NonSerialized]
	public const string Astrino = "Astrino";
	[NonSerialized]
	public const string BabyAlfa = "BabyAlfa";
	[NonSerialized]
	public const string Buota = "Buota";
	[NonSerialized]
	public const string Capiton = "Capiton";
	[NonSerialized]
	public const string Destron = "Destron";
	[NonSerialized]
	public const string Eve = "Eve";
	[NonSerialized]
	public const string Evetra = "Evetra";
	[NonSerialized]
	public const string Eyatera = "Eyatera";
	[NonSerialized]
	public const string Gamtron = "Gamtron";
	[NonSerialized]
	public const string Guard = "Guard";
	[NonSerialized]
	public const string Kaptivon = "Kaptivon";
	[NonSerialized]
	public const string MotherKaptivon = "MotherKaptivon";
	[NonSerialized]
	public const string Pedastron = "Pedastron";
	[NonSerialized]
	public const string Spidera = "Spidera";
	[NonSerialized]
	public const string Quena = "Quena";
	/// <summary>
	/// Reused for every unit; its counts hold only the most recently visited composite.
	/// </summary>
	private AlienCacherCompositeVisitor alienCacherCompositeVisitor;
	/// <summary>
	/// Per-kind maximum over all visited units, which only grows until a new instance is made.
	/// </summary>
	private int[] alienMaxCount;
	/// <summary>
	/// Returns the slot 0 to 15 in the order the names are declared, or -1 for any other name. The
	/// match is exact and case-sensitive; for example, "Guard" gives 10. The name must not be null,
	/// since Equals is called on it.
	/// </summary>
	public static int getArrayIndex(string name)
	{
		return
			(!(name.Equals(Alfa)) 
			? (!(name.Equals(Astrino)) 
			? (!(name.Equals(BabyAlfa)) 
			? (!(name.Equals(Buota)) 
			? (!(name.Equals(Capiton)) 
			? (!(name.Equals(Destron)) 
			? (!(name.Equals(Eve)) 
			? (!(name.Equals(Evetra)) 
			? (!(name.Equals(Eyatera)) 
			? (!(name.Equals(Gamtron)) 
			? (!(name.Equals(Guard)) 
			? (!(name.Equals(Kaptivon)) 
			? (!(name.Equals(MotherKaptivon)) 
			? (!(name.Equals(Pedastron)) 
			? (!(name.Equals(Spidera)) 
			? (!(name.Equals(Quena)) 
			? -1
			: 15)
			: 14)
			: 13)
			: 12)
			: 11)
			: 10)
			: 9)
			: 8)
			: 7)
			: 6)
			: 5)
			: 4)
			: 3)
			: 2)
			: 1)
			: 0);
	}
}
