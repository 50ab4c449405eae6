/*
 * Groups the AudioSources of the game's sounds and music, one field per sound, so they can be
 * assigned together.
 */
using System;
using UnityEngine;

/// <summary>
/// Lets Unity serialize these fields inside a component that holds a SoundConfig.
/// </summary>
[Serializable]
public class SoundConfig
{
	/// <summary>
	/// Unity saves assigned references by field name, so renaming a field here drops its
	/// assignment.
	/// </summary>
	public AudioSource alienExplosion;
	public AudioSource bombEffect;
	public AudioSource bulletEffect;
	public AudioSource destoryerSmallRocketLaunch;
	public AudioSource fighterExplosion;
	public AudioSource flareEffect;
	public AudioSource heatSeekerEffect;
	public AudioSource horn;
	public AudioSource laserEffect;
	public AudioSource long1;
	public AudioSource long2;
	public AudioSource looseMusic;
	public AudioSource lowLifeEffect;
	public AudioSource plasmaBallEffect;
	public AudioSource powerUpTakenEffect;
	public AudioSource rocketRainEffect;
	public AudioSource short1;
	public AudioSource short2;
	public AudioSource sikornSpecialExplosionEffect;
	public AudioSource specialEffect;
	public AudioSource startUp;
	public AudioSource swipeEffect;
	public AudioSource tressureEffect;
	public AudioSource upgradeEffect;
	public AudioSource vitalEffect;
	public AudioSource winMusic;
}
