using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 10 and 13: the fighter in a level follows the player's pointer, and fighters switch by key,
/// by their stands and when one dies.
/// </summary>
[Collection("Engine")]
public class FighterTests
{
	[Fact]
	public void theFighterFollowsTheMouseOnPcAndATouchOnMobile()
	{
		Level.start(1, 1);
		Level.command("mouse", 5, -10);
		Level.frames(60);
		// Its verticalLimitOffset (2) above the pointer.
		Assert.Equal(new Vector3(5, -8, 0), Level.fighter.transform.position, new Near());

		Level.start(1, 1, null, "--mobile");
		Level.frames(60);
		Level.command("mouse", -5, 0);
		Level.command("touch", 5, -10);
		Level.frames(30);
		// Above the finger by verticalLimitOffset and the finger offset (3); the mouse is not read.
		Assert.Equal(new Vector3(5, -5, 0), Level.fighter.transform.position, new Near());
		// The finger lifted, so the next touch steers again.
		Level.command("touch", -6, -12);
		Level.frames(30);
		Assert.Equal(new Vector3(-6, -7, 0), Level.fighter.transform.position, new Near());
	}

	[Fact]
	public void qwerAndTheStandsSwitchToUnlockedFightersOnly()
	{
		Level.start(1, 1, Level.unlocked);
		Level.frames(60);
		Assert.Equal(FighterType.Destroyer401, Level.fighter.type);
		foreach ((string key, FighterType type) in new[] { ("Q", FighterType.Vol105), ("W", FighterType.Avex241), ("E", FighterType.Sikorn312), ("R", FighterType.Destroyer401) })
		{
			Level.key(key);
			Level.frames(90);
			Assert.Equal(type, Level.fighter.type);
			Assert.True(Level.fighter.isActiveInGame());
		}
		Assert.True(Level.find("DestroyerStand").GetComponent<FighterStandInfo>().selected.activeInHierarchy);
		Assert.False(Level.find("VolStand").GetComponent<FighterStandInfo>().selected.activeInHierarchy);

		Level.start(1, 1, p => p.avexState = WeaponState.UNLOCKED, "--mobile");
		Level.frames(60);
		Assert.Equal(FighterType.Avex241, Level.fighter.type);
		Assert.Null(Level.find("SikornStand"));
		Level.key("E");
		Level.frames(90);
		Assert.Equal(FighterType.Avex241, Level.fighter.type);
		Vector3 vol = Level.find("VolStand").transform.position;
		Level.command("touch", vol.x, vol.y);
		Level.frames(90);
		Assert.Equal(FighterType.Vol105, Level.fighter.type);
	}

	[Fact]
	public void aFightersDeathBringsInTheNextAliveOneShielded()
	{
		Level.start(1, 1, Level.unlocked);
		Level.frames(60);
		Level.fighter.hit(Level.fighter.getLife());
		Level.frames(1);
		Assert.NotNull(Level.find("Explosion"));
		Assert.True(Level.find("DestroyerStand").GetComponent<FighterStandInfo>().disabled.activeInHierarchy);
		Level.frames(60);
		Assert.Equal(FighterType.Sikorn312, Level.fighter.type);
		Assert.Equal(150, Level.fighter.getLife());
		Assert.False(Level.fighter.acceptsDamage());
		Level.frames(90);
		Assert.True(Level.fighter.acceptsDamage());
		// The dead one cannot come back.
		Level.key("R");
		Level.frames(90);
		Assert.Equal(FighterType.Sikorn312, Level.fighter.type);
	}

	class Near : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b)
		{
			return Mathf.Abs(a.x - b.x) < 0.2f && Mathf.Abs(a.y - b.y) < 0.2f && Mathf.Abs(a.z - b.z) < 0.2f;
		}

		public int GetHashCode(Vector3 v)
		{
			return 0;
		}
	}
}
