/*
 * Callbacks that CompositeAlienInfo.visit hands on to its fixed container, curve containers and
 * child formations; AbstractCompositeAlienVisitor implements each one as a no-op for visitors that
 * need only some of them.
 */
using UnityEngine;

public interface ICompositeAlienVisitor
{
	void alienGameObject(GameObject alien);
	void curveAlienElement(CurveAlienElement element);
	void fixedAliensContainerElement(AlienElement element);
	void startChildComposite(ChildComposite childComposite);
	void endChildComposite(ChildComposite childComposite);
	void startCurveAliensContainer(CurveAliensContainer container);
	void endCurveAliensContainer(CurveAliensContainer container);
	void startFixedAliensContainer(FixedAliensContainer container);
	void endFixedAliensContainer(FixedAliensContainer container);
}
