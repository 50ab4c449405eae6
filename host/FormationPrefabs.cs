// Part of host/, the stand-in for Unity's scene files: the level's formation prefabs (aliens
// joined in a CompositeAlienInfo) in their plainest form, made of the level's alien prefabs: one
// with a fixed container, one with a curve container, one with a child formation. Wave files
// name them in <composite prefab="..."/>.
using System;
using UnityEngine;

public static class FormationPrefabs
{
	/// <summary>The formation prefabs for the level's pool; alien gives an alien prefab by name.</summary>
	public static GameObject[] build(Func<string, GameObject> alien)
	{
		return new[] { fixedFormation(alien), curveFormation(alien), childFormation(alien) };
	}

	/// <summary>
	/// The pool keeps the formations at z 1: a heat seeker takes an alien whose root is at the
	/// origin for one not placed yet.
	/// </summary>
	public static void depth(PoolComponent pool)
	{
		foreach (PoolConfig config in pool.poolConfigs)
			if (config.prefab.GetComponent(typeof(CompositeAlienInfo)))
			{
				config.manageZ = config.fixZ = true;
				config.z = 1;
			}
	}

	/// <summary>Five aliens in a V, flying in from the top and the sides one after another.</summary>
	static GameObject fixedFormation(Func<string, GameObject> alien)
	{
		GameObject go = Build.prefab("FixedFormation");
		composite(go,
			element(alien("Alfa"), 0, 8, BuildStartLocation.TOP, BuildStep.STEP_1),
			element(alien("BabyAlfa"), -4, 10, BuildStartLocation.LEFT, BuildStep.STEP_2),
			element(alien("BabyAlfa"), 4, 10, BuildStartLocation.RIGHT, BuildStep.STEP_2),
			element(alien("Alfa"), -8, 12, BuildStartLocation.TOP_LEFT, BuildStep.STEP_3),
			element(alien("Alfa"), 8, 12, BuildStartLocation.TOP_RIGHT, BuildStep.STEP_3));
		return go;
	}

	/// <summary>Five aliens on an arch over the screen; once built they slide along it and back.</summary>
	static GameObject curveFormation(Func<string, GameObject> alien)
	{
		GameObject go = Build.prefab("CurveFormation");
		CurveAliensContainer container = new CurveAliensContainer();
		container.curve = new CubicBezierCurve();
		container.curve.setCurve(-12, 6, -4, 16, 4, 16, 12, 6);
		container.curvePropertyAnimations = new[] { new CurvePropertyAnimation { property = CurveProperty.T, animationCurve = curve(3, 0.2f) } };
		container.alienElements = new CurveAlienElement[5];
		for (int i = 0; i < 5; i++)
			container.alienElements[i] = new CurveAlienElement
			{
				alien = alien("Astrino"),
				t = i * 0.25f,
				buildingConfig = building(BuildStartLocation.TOP, (BuildStep)i),
				children = new CompositeAlienInfo[0]
			};
		composite(go).curveAliensContainers = new[] { container };
		return go;
	}

	/// <summary>A mother alien with a child formation of two aliens, which swings to the side and back once built.</summary>
	static GameObject childFormation(Func<string, GameObject> alien)
	{
		GameObject go = Build.prefab("ChildFormation");
		CompositeAlienInfo wing = composite(Build.child(go, "Wing"),
			element(alien("Kaptivon"), -5, 9, BuildStartLocation.LEFT, BuildStep.STEP_2),
			element(alien("Kaptivon"), 5, 9, BuildStartLocation.RIGHT, BuildStep.STEP_2));
		composite(go, element(alien("MotherKaptivon"), 0, 12, BuildStartLocation.TOP, BuildStep.STEP_1)).childComposites = new[]
		{
			new ChildComposite { child = wing, animations = new[] { new ChildPropertyAnimation { property = ChildProperty.X, animationCurve = curve(2, 4) } } }
		};
		return go;
	}

	static CompositeAlienInfo composite(GameObject go, params AlienElement[] fixedElements)
	{
		return Build.add<CompositeAlienInfo>(go, c =>
		{
			c.fixedAliensContainer = new FixedAliensContainer { alienElements = fixedElements };
			c.curveAliensContainers = new CurveAliensContainer[0];
			c.childComposites = new ChildComposite[0];
		});
	}

	static AlienElement element(GameObject alien, float x, float y, BuildStartLocation from, BuildStep startStep)
	{
		return new AlienElement { alien = alien, position = new Vector2(x, y), buildingConfig = building(from, startStep) };
	}

	/// <summary>A flight of 2 s from outside the screen, after startStep's delay.</summary>
	static BuildingConfig building(BuildStartLocation from, BuildStep startStep)
	{
		return new BuildingConfig { buildStartLocation = from, startStep = startStep, duration = BuildStep.STEP_4 };
	}

	/// <summary>0, then value at time seconds, then 0 again at twice the time.</summary>
	static AnimationCurve curve(float time, float value)
	{
		return new AnimationCurve(new Keyframe { time = 0 }, new Keyframe { time = time, value = value }, new Keyframe { time = 2 * time });
	}
}
