using System;
using UnityEngine;

/// <summary>
/// A formation of aliens: a container of aliens at fixed places, containers of aliens along
/// curves, and child formations that move as parts of this one. init(build) places every alien,
/// flying in from outside the screen when build is set; while it builds, the controller pauses
/// the wave. The formation's curves and children move once it is ready, and the sequence unit
/// that created it ends when every alien of it is gone.
/// </summary>
[Serializable]
public class CompositeAlienInfo : SequenceUnitInfoComponent
{
	public FixedAliensContainer fixedAliensContainer;
	public CurveAliensContainer[] curveAliensContainers;
	public ChildComposite[] childComposites;

	// Every alien of this formation's own containers is in place.
	private bool ready;
	private bool parentReady = true;
	// Set from init until this formation and its children are ready.
	private bool building;
	// Seconds since this formation and its children were built: the time of its curve and child
	// animations.
	private float time;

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
		childComposites = new ChildComposite[original.childComposites.Length];
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i] = original.childComposites[i].clone(this);
		copyContainers(original);
	}

	/// <summary>
	/// A pooled formation takes fresh copies of the prefab's parts, so the mirrors and offsets of
	/// its last use are gone; its child formations are the copies Instantiate made.
	/// </summary>
	public override void reset(InfoComponent original)
	{
		base.reset(original);
		CompositeAlienInfo compositeOriginal = (CompositeAlienInfo)original;
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].reset(poolComponent, compositeOriginal.childComposites[i]);
		copyContainers(compositeOriginal);
		ready = false;
		parentReady = true;
		building = false;
		time = 0;
	}

	/// <summary>
	/// A cloned curve element has no children: they become this formation's copies of the
	/// original's children.
	/// </summary>
	protected virtual void copyContainers(CompositeAlienInfo original)
	{
		fixedAliensContainer = original.fixedAliensContainer.clone();
		curveAliensContainers = new CurveAliensContainer[original.curveAliensContainers.Length];
		for (int i = 0; i < curveAliensContainers.Length; i++)
		{
			curveAliensContainers[i] = original.curveAliensContainers[i].clone();
			for (int j = 0; j < curveAliensContainers[i].alienElements.Length; j++)
			{
				CompositeAlienInfo[] children = original.curveAliensContainers[i].alienElements[j].children;
				CompositeAlienInfo[] copies = new CompositeAlienInfo[(children != null) ? children.Length : 0];
				for (int k = 0; k < copies.Length; k++)
					for (int c = 0; c < childComposites.Length; c++)
						if (original.childComposites[c].child == children[k])
							copies[k] = childComposites[c].child;
				curveAliensContainers[i].alienElements[j].children = copies;
			}
		}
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
	/// Places every alien, children included; every part is initialised even after one reports
	/// not ready. Returns whether this formation's own aliens are all in place. While any alien
	/// still has to fly in, the aliens are held as building and the sequence unit's formation
	/// asks the controller to pause the wave.
	/// </summary>
	public virtual bool init(bool build)
	{
		ready = fixedAliensContainer.init(this, build);
		for (int i = 0; i < curveAliensContainers.Length; i++)
			if (!curveAliensContainers[i].init(this, build))
				ready = false;
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].init(build);
		building = true;
		setBuildingComposite(true);
		if (ready)
			partsReady();
		return ready;
	}

	/// <summary>
	/// Builds the aliens that fly in; once every part is built, its curves and child formations
	/// move by the formation's time. The sequence unit ends once no alien is left.
	/// </summary>
	public override void Update()
	{
		if (!building)
			time += Time.deltaTime;
		bool containersReady = fixedAliensContainer.update();
		for (int i = 0; i < curveAliensContainers.Length; i++)
			if (!curveAliensContainers[i].update(time))
				containersReady = false;
		if (containersReady && !ready)
		{
			ready = true;
			partsReady();
		}
		bool built = isReady();
		for (int i = 0; i < childComposites.Length; i++)
			if (!childComposites[i].update(time))
				built = false;
		if (building && built)
		{
			building = false;
			setBuildingComposite(false);
		}
		if (sequenceUnit != null && gameObject.GetComponentsInChildren(typeof(AlienInfo)).Length == 0)
			destroy();
	}

	/// <summary>
	/// The aliens in place start their animations, those at fixed places are put back at them
	/// (their flight ended where the formation was when it began), and the child formations may
	/// get ready.
	/// </summary>
	protected virtual void partsReady()
	{
		fixedAliensContainer.fix();
		fixedAliensContainer.setPlayingStartAnimation();
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].setPlayingStartAnimation();
		for (int i = 0; i < childComposites.Length; i++)
			childComposites[i].parentReady();
	}

	/// <summary>
	/// Aliens that are building neither fire nor can be hit; the formation of a sequence unit
	/// also pauses the wave through the controller.
	/// </summary>
	protected virtual void setBuildingComposite(bool buildingComposite)
	{
		if (sequenceUnit != null && poolComponent.getController())
			poolComponent.getController().setBuildingComposite(buildingComposite);
		fixedAliensContainer.setBuildingComposite(buildingComposite);
		for (int i = 0; i < curveAliensContainers.Length; i++)
			curveAliensContainers[i].setBuildingComposite(buildingComposite);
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

	/// <summary>
	/// The aliens still flying with the formation go back to the pool with it.
	/// </summary>
	public override void clean()
	{
		base.clean();
		foreach (AlienInfo alienInfo in gameObject.GetComponentsInChildren(typeof(AlienInfo)))
			alienInfo.destroy();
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
		Controller controller = poolComponent.getController();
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
		return poolComponent.getController().getGameCameraController();
	}
}
