/*
 * Every callback has an empty virtual body, so a visitor passed to CompositeAlienInfo.visit lets
 * any part of a formation that it does not override go by unnoticed.
 */
using System;
using UnityEngine;

/// <summary>
/// An ICompositeAlienVisitor that does nothing, so a visitor overrides only what it needs.
/// </summary>
[Serializable]
public class AbstractCompositeAlienVisitor : ICompositeAlienVisitor
{
	/// <summary>
	/// Overrides need not call these empty bases.
	/// </summary>
	public virtual void alienGameObject(GameObject alien)
	{
	}

	public virtual void curveAlienElement(CurveAlienElement element)
	{
	}

	public virtual void fixedAliensContainerElement(AlienElement element)
	{
	}

	public virtual void startChildComposite(ChildComposite childComposite)
	{
	}

	public virtual void endChildComposite(ChildComposite childComposite)
	{
	}

	public virtual void startCurveAliensContainer(CurveAliensContainer container)
	{
	}

	public virtual void endCurveAliensContainer(CurveAliensContainer container)
	{
	}

	public virtual void startFixedAliensContainer(FixedAliensContainer container)
	{
	}

	public virtual void endFixedAliensContainer(FixedAliensContainer container)
	{
	}
}
