using System;
using UnityEngine;

/// <summary>
/// The HUD's life and energy bars with the icon of the fighter in play. A bar's x scale is its
/// fraction, 0 to 1.
/// </summary>
[Serializable]
public class VitalsInfo : InfoComponent
{
	public GameObject volIcon;
	public GameObject avexIcon;
	public GameObject sikornIcon;
	public GameObject destroyerIcon;
	public Transform lifeBar;
	public Transform energyBar;

	public virtual void switchFighter(FighterType type)
	{
		volIcon.SetActive(type == FighterType.Vol105);
		avexIcon.SetActive(type == FighterType.Avex241);
		sikornIcon.SetActive(type == FighterType.Sikorn312);
		destroyerIcon.SetActive(type == FighterType.Destroyer401);
	}

	public virtual void updateFighterLifeDisplay(float life)
	{
		Vector3 scale = lifeBar.localScale;
		scale.x = life;
		lifeBar.localScale = scale;
	}

	public virtual void updateFighterEnergyDisplay(float energy)
	{
		Vector3 scale = energyBar.localScale;
		scale.x = energy;
		energyBar.localScale = scale;
	}
}
