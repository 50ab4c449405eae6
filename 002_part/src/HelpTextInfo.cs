using System;
using UnityEngine;

/// <summary>
/// An in-level hint loaded from Resources "Help/...". It goes after displayTime seconds of play,
/// or, with displayTime 0, when the level is reset.
/// </summary>
[Serializable]
public class HelpTextInfo : InfoComponent
{
	public float displayTime;

	private float time;

	public override void reset(InfoComponent original)
	{
		base.reset(original);
		time = 0;
	}

	public override void Update()
	{
		if (paused || displayTime <= 0)
			return;
		time += Time.deltaTime;
		if (time > displayTime)
			destroy();
	}
}
