using System;
using UnityEngine;

/// <summary>
/// A fighter's stand on the HUD: marked while its fighter is in play, and disabled once it died.
/// </summary>
[Serializable]
public class FighterStandInfo : InfoComponent
{
	public GameObject selected;
	public GameObject disabled;

	public override void reset(InfoComponent original)
	{
		base.reset(original);
		selected.SetActive(false);
		disabled.SetActive(false);
	}

	public virtual void disable()
	{
		selected.SetActive(false);
		disabled.SetActive(true);
	}

	public virtual void updateSelected(bool isSelected)
	{
		selected.SetActive(isSelected);
	}
}
