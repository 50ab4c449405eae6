using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Formations (CompositeAlienInfo) read from the wave files and run in the level scene.
/// </summary>
[Collection("Engine")]
public class CompositeTests
{
	static object field(object o, string name)
	{
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	[Fact]
	public void aFormationFromAWaveFliesInToItsMirroredOffsetCurveMovesAlongItAndEndsWithItsAliens()
	{
		// w1wave5: CurveFormation at 2 s, mirrored about the y axis and moved up 2: its arch
		// (-12,6) (-4,16) (4,16) (12,6) becomes (12,8) (4,18) (-4,18) (-12,8), five Astrinos at
		// t 0, 0.25, ... 1.
		Controller controller = Level.start(1, 5);
		Sequencer sequencer = Level.sequencer(controller);
		CompositeAlienInfo composite = null;
		for (int i = 0; i < 90 && composite == null; i++)
		{
			Level.frames(1);
			composite = (CompositeAlienInfo)Object.FindObjectOfType(typeof(CompositeAlienInfo));
		}
		Assert.Equal("CurveFormation(Clone)", composite.name);
		AlienInfo[] aliens = System.Array.ConvertAll(composite.gameObject.GetComponentsInChildren(typeof(AlienInfo)), c => (AlienInfo)c);
		Assert.Equal(5, aliens.Length);
		// They wait above the screen, the first flies at once; the wave and the fighter wait.
		Level.frames(1);
		Assert.True(aliens[0].transform.position.y < 23 && aliens[4].transform.position.y == 23);
		Assert.True(aliens[4].isBuildingComposite() && controller.getFighterInfo().isBuildingComposite());
		Assert.Equal(2, Assert.Single(sequencer.getCurrentUnits(), u => u is CompositeSequenceUnit).getStartTime());

		// The last one leaves after 2 s and flies 2 s.
		Level.frames(122);
		Vector2[] places = { new Vector2(12, 8), new Vector2(6, 13.625f), new Vector2(0, 15.5f), new Vector2(-6, 13.625f), new Vector2(-12, 8) };
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(places[i].x, aliens[i].transform.position.x, 1);
			Assert.Equal(places[i].y, aliens[i].transform.position.y, 1);
		}
		Assert.False(aliens[0].isBuildingComposite() || controller.getFighterInfo().isBuildingComposite());

		// Once built, the curve's T animation slides them 0.2 along it in 3 s; the last stays at the end.
		Level.frames(90);
		Assert.Equal(7.2, aliens[0].transform.position.x, 1);
		Assert.Equal(12.8, aliens[0].transform.position.y, 1);
		Assert.Equal(-12, aliens[4].transform.position.x, 1);

		// Built, they are the heat seekers' targets once the other aliens are gone.
		foreach (AlienInfo alien in Level.all<AlienInfo>())
			if (alien.transform.root != composite.transform)
				alien.hit(-1);
		Level.frames(1);
		Assert.Equal(composite.transform, controller.getHeatSeekerHandler().getTarget(1).root);
		foreach (AlienInfo alien in aliens)
			alien.hit(-1);
		Level.frames(2);
		Assert.False(composite.gameObject.activeInHierarchy);
		Assert.DoesNotContain(sequencer.getCurrentUnits(), u => u is CompositeSequenceUnit);
	}

	static int cached(string alien)
	{
		PoolComponent pool = PoolComponent.getPoolComponent();
		Pool[] pools = (Pool[])field(pool, "pools");
		return ((NonOrderedArray)field(pools[PoolComponent.getInfo(pool.getPoolConfig(alien).prefab).getIndex()], "freeObjects")).getSize();
	}

	[Fact]
	public void aLevelCachesEachAlienTypesMostInOneOfItsFormations()
	{
		// w1wave5: FixedFormation (3 Alfa, 2 BabyAlfa) twice and CurveFormation (5 Astrino); its
		// single aliens are not cached.
		Level.start(1, 5);
		Assert.Equal(new[] { 3, 2, 5, 0 }, new[] { cached("Alfa"), cached("BabyAlfa"), cached("Astrino"), cached("Buota") });
		// w2wave5: ChildFormation, a MotherKaptivon and its child formation's two Kaptivons.
		Level.start(2, 5);
		Assert.Equal(new[] { 1, 2 }, new[] { cached("MotherKaptivon"), cached("Kaptivon") });
	}

	[Fact]
	public void aMirroredEntryCornerFlipsAndAPartsTurnReversesAcrossEachAxisAsked()
	{
		BuildingConfig building = new BuildingConfig { buildStartLocation = BuildStartLocation.TOP_RIGHT };
		building.mirrorX();
		Assert.Equal(BuildStartLocation.BUTTOM_RIGHT, building.buildStartLocation);
		building.mirrorY();
		Assert.Equal(BuildStartLocation.BUTTOM_LEFT, building.buildStartLocation);
		building.mirrorXY();
		Assert.Equal(BuildStartLocation.TOP_RIGHT, building.buildStartLocation);

		// A part turning 0 to 90 degrees turns 0 to -90 once mirrored across the x axis.
		ChildPropertyAnimation turn = new ChildPropertyAnimation { property = ChildProperty.ROTATION, animationCurve = new AnimationCurve(new Keyframe { time = 0 }, new Keyframe { time = 1, value = 90 }) };
		turn.mirrorX();
		Assert.Equal(-90, turn.animationCurve.Evaluate(1), 3);
	}
}
