/*
 * Lets the player sell parts of one fighter. init hides all eleven icons, then uses the fighter
 * type in FighterSellData to show the sellable laser and heat-seeker icons and, for the three
 * types other than Vol105, the fighter icon itself. Each shown icon gets its point value and is
 * placed left to right on x positions chosen by count. Inputs 0–10 map to eleven sell actions, and
 * each starts a TotalUpgradeMenu coroutine with points from the stored data. init must run before
 * any input.
 */
using UnityEngine;

/// <summary>
/// Data that SellMenu.init lays out: which add-ons can be sold and how many points each sale
/// returns.
/// </summary>
[System.Serializable]
public class FighterSellData
{
  /// <summary>
  /// Chooses the branch in SellMenu.init; any other type shows no icon.
  /// </summary>
  public FighterType fighterType;
  /// <summary>
  /// Chooses the positions table: 1 uses onePosition, 2 uses twoPositions, and any other value,
  /// including 0, uses threePositions.
  /// </summary>
  public int count;
  public bool canSellLaser = false;
  public int laserUpgradePoints = 0;
  public bool canSellHeatSeeker = false;
  public int heatSeekerUpgradePoints = 0;
  public int fighterUpgradePoints = 0;
}

[System.Serializable]
public class SellMenu : LevelMenuInfo
{
  /// <summary>
  /// Icon objects for each fighter. Lz marks the laser, Hs the heat seeker, and the bare name the
  /// fighter itself. Each has a matching NumberInfo below that shows its points.
  /// </summary>
  public GameObject volLz;
  public GameObject volHs;
  public GameObject avexLz;
  public GameObject avexHs;
  public GameObject avex;
  public GameObject sikornLz;
  public GameObject sikornHs;
  public GameObject sikorn;
  public GameObject destroyerLz;
  public GameObject destroyerHs;
  public GameObject destroyer;
  
  public NumberInfo volLzNumber;
  public NumberInfo volHsNumber;
  public NumberInfo avexLzNumber;
  public NumberInfo avexHsNumber;
  public NumberInfo avexNumber;
  public NumberInfo sikornLzNumber;
  public NumberInfo sikornHsNumber;
  public NumberInfo sikornNumber;
  public NumberInfo destroyerLzNumber;
  public NumberInfo destroyerHsNumber;
  public NumberInfo destroyerNumber;
  
  /// <summary>
  /// x coordinates for one, two or three icons. Each table needs at least as many entries as the
  /// icons init shows with that count, or indexing past the end throws.
  /// </summary>
  public float[] onePosition;
  public float[] twoPositions;
  public float[] threePositions;
  
  private TotalUpgradeMenu totalUpgradeMenu;
  private FighterSellData sellData;
  
  virtual public void init(TotalUpgradeMenu totalUpgradeMenu, FighterSellData sellData)
  {
    this.totalUpgradeMenu = totalUpgradeMenu;
    this.sellData = sellData;
    
    // Every icon is hidden first, so nothing from an earlier init stays on screen.
    volLz.SetActive(false);
    volHs.SetActive(false);
    avexLz.SetActive(false);
    avexHs.SetActive(false);
    avex.SetActive(false);
    sikornLz.SetActive(false);
    sikornHs.SetActive(false);
    sikorn.SetActive(false);
    destroyerLz.SetActive(false);
    destroyerHs.SetActive(false);
    destroyer.SetActive(false);
    
    float[] positions = null;
    // Example: count 2 with an Avex241 that can sell its laser but not its heat seeker puts the
    // laser icon at twoPositions[0] and the fighter icon at twoPositions[1].
    if(sellData.count == 1) {
      positions = onePosition;
    }
    else if(sellData.count == 2) {
      positions = twoPositions;
    }
    else {
      positions = threePositions;
    }
    // i is the next free slot. Each shown add-on moves it on by one, and the fighter icon, placed
    // last, takes whatever slot is left.
    var i = 0;
    switch(sellData.fighterType)
    {
      // This branch places only the add-ons; no fighter icon is shown for Vol105.
      case FighterType.Vol105:
        if(sellData.canSellLaser)
        {
          volLz.SetActive(true);
          // Vector3 is a struct, so the copy's x is changed and written back; y and z keep their
          // scene values.
          Vector3 volLzPosition = volLz.transform.position;
          volLzPosition.x = positions[i];
          volLz.transform.position = volLzPosition;
          volLzNumber.setNumber(sellData.laserUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
        if(sellData.canSellHeatSeeker)
        {
          volHs.SetActive(true);
          var volHsPosition = volHs.transform.position;
          volHsPosition.x = positions[i];
          volHs.transform.position = volHsPosition;
          volHsNumber.setNumber(sellData.heatSeekerUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
      break;
      
      case FighterType.Avex241:
        if(sellData.canSellLaser)
        {
          avexLz.SetActive(true);
          var avexLzPosition = avexLz.transform.position;
          avexLzPosition.x = positions[i];
          avexLz.transform.position = avexLzPosition;
          avexLzNumber.setNumber(sellData.laserUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
        if(sellData.canSellHeatSeeker)
        {
          avexHs.SetActive(true);
          var avexHsPosition = avexHs.transform.position;
          avexHsPosition.x = positions[i];
          avexHs.transform.position = avexHsPosition;
          avexHsNumber.setNumber(sellData.heatSeekerUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
        // In this branch the fighter icon is shown every time, after any add-ons.
        avex.SetActive(true);
        var avexPosition = avex.transform.position;
        avexPosition.x = positions[i];
        avex.transform.position = avexPosition;
        avexNumber.setNumber(sellData.fighterUpgradePoints, NumberAlign.CENTER, 0.5f);
      break;
      
      case FighterType.Sikorn312:
        if(sellData.canSellLaser)
        {
          sikornLz.SetActive(true);
          var sikornLzPosition = sikornLz.transform.position;
          sikornLzPosition.x = positions[i];
          sikornLz.transform.position = sikornLzPosition;
          sikornLzNumber.setNumber(sellData.laserUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
        if(sellData.canSellHeatSeeker)
        {
          sikornHs.SetActive(true);
          var sikornHsPosition = sikornHs.transform.position;
          sikornHsPosition.x = positions[i];
          sikornHs.transform.position = sikornHsPosition;
          sikornHsNumber.setNumber(sellData.heatSeekerUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
        sikorn.SetActive(true);
        var sikornPosition = sikorn.transform.position;
        sikornPosition.x = positions[i];
        sikorn.transform.position = sikornPosition;
        sikornNumber.setNumber(sellData.fighterUpgradePoints, NumberAlign.CENTER, 0.5f);
          
      break;
      
      case FighterType.Destroyer401:
        if(sellData.canSellLaser)
        {
          destroyerLz.SetActive(true);
          var destroyerLzPosition = destroyerLz.transform.position;
          destroyerLzPosition.x = positions[i];
          destroyerLz.transform.position = destroyerLzPosition;
          destroyerLzNumber.setNumber(sellData.laserUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
        if(sellData.canSellHeatSeeker)
        {
          destroyerHs.SetActive(true);
          var destroyerHsPosition = destroyerHs.transform.position;
          destroyerHsPosition.x = positions[i];
          destroyerHs.transform.position = destroyerHsPosition;
          destroyerHsNumber.setNumber(sellData.heatSeekerUpgradePoints, NumberAlign.CENTER, 0.5f);
          i++;
        }
        destroyer.SetActive(true);
        var destroyerPosition = destroyer.transform.position;
        destroyerPosition.x = positions[i];
        destroyer.transform.position = destroyerPosition;
        destroyerNumber.setNumber(sellData.fighterUpgradePoints, NumberAlign.CENTER, 0.5f);
      break;
    }
  }
  
	/// <summary>
	/// Indexes follow the icon order: 0–1 Vol laser and heat seeker, 2–4 Avex laser, heat seeker
	/// and fighter, 5–7 Sikorn, 8–10 Destroyer.
	/// </summary>
	override public void processInput(int index)
	{
		switch(index)
		{
			case 0:
			  sellVolLZ();
			break;
			
			case 1:
			  sellVolHS();
			break;
			
			case 2:
			  sellAvexLZ();
			break;
			
			case 3:
			  sellAvexHS();
			break;
			
			case 4:
			  sellAvex();
			break;
			
			case 5:
			  sellSikornLZ();
			break;
			
			case 6:
			  sellSikornHS();
			break;
			
			case 7:
			  sellSikorn();
			break;
			
			case 8:
			  sellDestroyerLZ();
			break;
			
			case 9:
			  sellDestroyerHS();
			break;
			
			case 10:
			  sellDestroyer();
			break;
		}
	}
	
	virtual public void sellVolLZ()
	{
	  // All four laser sales make this same call with the laser points from sellData; no fighter
	  // type is passed to lockWeapon from here.
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.laserUpgradePoints, ActiveWeapon.LASER));
	}
	
	virtual public void sellVolHS()
	{
	  // All four heat-seeker sales likewise pass only the heat-seeker points and the weapon kind.
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.heatSeekerUpgradePoints, ActiveWeapon.HEAT_SEEKER));
	}
	
	virtual public void sellAvexLZ()
	{
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.laserUpgradePoints, ActiveWeapon.LASER));
	}
	
	virtual public void sellAvexHS()
	{
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.heatSeekerUpgradePoints, ActiveWeapon.HEAT_SEEKER));
	}
	
	virtual public void sellAvex()
	{
	  // Fighter sales pass only fighterUpgradePoints to lockFighter, for each of the three fighter
	  // types.
	  StartCoroutine(totalUpgradeMenu.lockFighter(sellData.fighterUpgradePoints));
	}
	
	virtual public void sellSikornLZ()
	{
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.laserUpgradePoints, ActiveWeapon.LASER));
	}
	
	virtual public void sellSikornHS()
	{
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.heatSeekerUpgradePoints, ActiveWeapon.HEAT_SEEKER));
	}
	
	virtual public void sellSikorn()
	{
	  StartCoroutine(totalUpgradeMenu.lockFighter(sellData.fighterUpgradePoints));
	}
	
	virtual public void sellDestroyerLZ()
	{
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.laserUpgradePoints, ActiveWeapon.LASER));
	}
	
	virtual public void sellDestroyerHS()
	{
	  StartCoroutine(totalUpgradeMenu.lockWeapon(sellData.heatSeekerUpgradePoints, ActiveWeapon.HEAT_SEEKER));
	}
	
	virtual public void sellDestroyer()
	{
	  StartCoroutine(totalUpgradeMenu.lockFighter(sellData.fighterUpgradePoints));
	}
	
	/// <summary>
	/// Drops the menu reference. sellData stays set until the next init.
	/// </summary>
	override public void clean()
	{
		base.clean();
    totalUpgradeMenu = null;
  }
}
