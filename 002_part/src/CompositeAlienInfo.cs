using System;
using UnityEngine;

/// <summary>
/// A formation of aliens: a container of aliens at fixed places, containers of aliens along
/// curves, and child formations that move as parts of this one. init(build) places every alien,
/// flying in from outside the screen when build is set; the formation is ready once every part
/// is.
/// </summary>
[Serializable]
public class CompositeAlienInfo : InfoComponent
{
	public FixedAliensContainer fixedAliensContainer;
	public CurveAliensContainer[] curveAliensContainers;
	public ChildComposite[] childComposites;

	private bool ready;
	private bool parentReady = true;

	/// <summary>
	/// Empty parts for a formation made with AddComponent, before copyFrom fills them.
	/// </summary>
	public virtual void init()
	{
		fixedAliensContainer = new FixedAliensContainer();
		curveAliensContainers = new CurveAliensContainer[0];
		childComposites = new ChildComposite[0];
	}

	/// <summary>
	/// Takes copies of the original's parts, child formations included, so this one can be
	/// mirrored and offset on its own.
	/// </summary>
	public virtual void copyFrom(CompositeAlienInfo original)
	{
		fixedAliensContainer = original.fixedAliensContainer.clone();
		curveAliensContainers = new CurveAliensContainer[original.curveAliensContainers.Length];
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i] = original.curveAliensContainers[i].clone();
		childComposites = new ChildComposite[original.childComposites.Length];
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i] = original.childComposites[i].clone(this);
	}

	public virtual void visit(ICompositeAlienVisitor visitor)
	{
		fixedAliensContainer.visit(visitor);
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].visit(visitor);
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].visit(visitor);
	}

	public virtual void mirrorX()
	{
		fixedAliensContainer.mirrorX();
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].mirrorX();
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].mirrorX();
	}

	public virtual void mirrorY()
	{
		fixedAliensContainer.mirrorY();
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].mirrorY();
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].mirrorY();
	}

	public virtual void mirrorXY()
	{
		fixedAliensContainer.mirrorXY();
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].mirrorXY();
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].mirrorXY();
	}

	public virtual void offset(float x, float y)
	{
		fixedAliensContainer.offset(x, y);
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].offset(x, y);
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].offset(x, y);
	}

	/// <summary>
	/// Places every part; every part is initialised even after one reports not ready.
	/// </summary>
	public virtual bool init(bool build)
	{
		ready = fixedAliensContainer.init(this, build);
		for (int i = 0; i < curveAliensContainers.Length; i++)
			if (!curveAliensContainers[i].init(this, build))
				ready = false;
		for (int i = 0; i < childComposites.Length; i++)
			if (!childComposites[i].init(build))
				ready = false;
		return ready;
	}

	/// <summary>
	/// A child formation is ready only once its parent is too.
	/// </summary>
	public virtual bool isReady()
	{
		return ready && parentReady;
	}

	/// <summary>
	/// Called on child formations only: not ready until updateParentReady.
	/// </summary>
	public virtual void initParentReady()
	{
		parentReady = false;
	}

	public virtual void updateParentReady()
	{
		parentReady = true;
	}

	public override void clean()
	{
		fixedAliensContainer.clean();
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].clean();
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].clean();
	}

	/// <summary>
	/// The sound of an alien flying into the formation, chosen by the flight's seconds: short
	/// sounds up to 2 s, long ones beyond.
	/// </summary>
	public virtual void playEffect(float time)
	{
		Controller controller = poolComponent ? poolComponent.getController() : null;
		if (!controller)
			return;
		if (time <= 1)
			controller.playS1Effect();
		else if (time <= 2)
			controller.playS2Effect();
		else if (time <= 3)
			controller.playL1Effect();
		else
			controller.playL2Effect();
	}

	public virtual GameCameraComponent getGameCameraComponent()
	{
		return (GameCameraComponent)FindObjectOfType(typeof(GameCameraComponent));
	}
}
