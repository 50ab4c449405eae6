using System;
using UnityEngine;

/// <summary>
/// A chest left by a killed alien. It sinks at speed until the fighter takes it, which gives the
/// fighter its energy and upgrade points, or until it leaves the screen. A level ends only once
/// no treasure is left.
/// </summary>
[Serializable]
public class TreasureInfo : InfoComponent
{
	public int energy;
	public int upgradePoints;
	public float speed;

	private Controller controller;

	public override void reset(InfoComponent original)
	{
		base.reset(original);
		if (poolComponent)
			controller = poolComponent.getController();
	}

	public override void clean()
	{
		controller = null;
	}

	public override void Update()
	{
		if (paused)
			return;
		Vector3 position = myTransform.position;
		position.y -= speed * Time.deltaTime;
		myTransform.position = position;
		if (controller && controller.checkCompletelyOutSideScreen(this))
			destroy();
	}

	public override void OnTriggerEnter(Collider other)
	{
		FighterInfo fighterInfo = other.gameObject.GetComponent(typeof(FighterInfo)) as FighterInfo;
		if (fighterInfo && fighterInfo.isActiveInGame())
		{
			if (controller)
				controller.playTressureEffect();
			fighterInfo.treasure(energy, upgradePoints);
			destroy();
		}
	}
}
