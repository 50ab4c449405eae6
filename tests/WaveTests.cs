/*
 * Reads wave XML with SequenceXmlReader and a PRSeqXmlContext built on the running level's pool,
 * and checks the parsed SequenceInfoSet. Controller then turns the same files into sequencers
 * whose units spawn aliens. A level is started first in each test so that the pool and controller
 * exist. One test writes its own wave file under a temporary Resources.root and restores the root
 * afterwards.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Wave files: SequenceXmlReader reads them through the level's pool, Controller builds and runs
/// their units.
/// </summary>
[Collection("Engine")]
public class WaveTests
{
	/// <summary>
	/// sequenceInfos hands out untyped items, so each one is cast to SequenceInfo before its fields
	/// are read.
	/// </summary>
	static SequenceInfo info(SequenceInfoSet set, int i)
	{
		return (SequenceInfo)set.sequenceInfos[i];
	}

	[Fact]
	public void aWaveFileGivesItsTemplateAndItsUnitsInStartTimeOrderWithTheirFields()
	{
		Level.start(1, 3);
		SequenceInfoSet set = new SequenceXmlReader(new PRSeqXmlContext(PoolComponent.getPoolComponent())).read("World1/w1wave3");

		// The file lists the power-ups (3 s, 8 s) last.
		float[] times = new float[set.sequenceInfos.length];
		// The times come out sorted even though the file lists the 3 s and 8 s power-ups last, so
		// the reader orders units by start time.
		for (int i = 0; i < times.Length; i++)
			times[i] = info(set, i).startTime;
		Assert.Equal(new[] { 1f, 3, 5, 5, 8, 9 }, times);
		// The first and last units are references to templates, not animations.
		Assert.Equal("row", ((ReferenceSequenceInfo)info(set, 0)).id);
		Assert.Equal(SequenceInfo.REFERENCE_TYPE, info(set, 5).type);
		AnimationSequenceInfo flares = (AnimationSequenceInfo)info(set, 1);
		Assert.Equal("FlaresPowerUp", flares.prefab.name);
		Assert.Equal("Down", flares.animationClip.name);
		Assert.Equal(0.5f, flares.speed);
		Assert.True(flares.isOffsetX && flares.offsetX == -8 && !flares.isOffsetY && !flares.isMirrorX);
		Assert.Equal("flareHelp", flares.initInvokeMethod);
		AnimationSequenceInfo first = (AnimationSequenceInfo)info(set, 2), mirrored = (AnimationSequenceInfo)info(set, 3);
		Assert.True(first.isOffsetY && first.offsetY == 6 && !first.isMirrorX);
		Assert.True(mirrored.isMirrorX && mirrored.mirrorX == 0 && !mirrored.isOffsetY);

		// Templates are kept by id apart from the timed units; "row" holds three Buota animations,
		// the first offset by -10 on x.
		TemplateSequenceInfo row = (TemplateSequenceInfo)set.templateSequenceInfos["row"];
		Assert.Equal(3, row.sequenceInfos.length);
		Assert.Equal("Buota", ((AnimationSequenceInfo)row.sequenceInfos[0]).prefab.name);
		Assert.Equal(-10, ((AnimationSequenceInfo)row.sequenceInfos[0]).offsetX);
	}

	[Fact]
	public void aTemplateReferenceComesOutAsAGroupOfTheTemplatesAliensAtItsStartTime()
	{
		Controller controller = Level.start(1, 3);
		// The template reference becomes a GroupSequenceUnit at index 0. None of its aliens exist
		// after 29 frames, and all three exist after 2 more.
		Assert.IsType<GroupSequenceUnit>(Level.sequencer(controller).getSequenceUnitByIndex(0));
		Level.frames(29);
		Assert.Empty(Level.all<AlienInfo>());
		Level.frames(2);

		AlienInfo[] row = Level.all<AlienInfo>();
		Assert.Equal(3, row.Length);
		System.Array.Sort(row, (a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
		// The offsets -10, 0 and 10 on the clip's x, stretched by the camera's width multiplier.
		float stretch = controller.getGameCameraController().getWidthMultiplier();
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal("Buota(Clone)", row[i].name);
			// Sorted by x, i = 0, 1 and 2 give -10·stretch, 0 and 10·stretch, compared to 3
			// decimal places.
			Assert.Equal((i - 1) * 10 * stretch, row[i].transform.position.x, 3);
		}
	}

	[Fact]
	public void anUnknownPrefabIsLeftOutAnUnknownTemplateIsSkippedAndAnUnknownClipRunsUntilEnded()
	{
		Controller controller = Level.start(1, 2);
		string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(root, "Test"));
		File.WriteAllText(Path.Combine(root, "Test", "wave.xml"), @"<wave>
			<template id='t'><animation prefab='Alfa' clip='Clips/Down'/></template>
			<animation prefab='Nobody' clip='Clips/Down' startTime='1'/>
			<reference id='missing' startTime='2'/>
			<animation prefab='Alfa' clip='Clips/Nothing' startTime='3'/>
		</wave>");
		// Pointing Resources.root at the temporary folder lets read("Test/wave") find the file;
		// the finally block sets it back to null for the other tests.
		Resources.root = root;
		try
		{
			SequenceInfoSet set = new SequenceXmlReader(new PRSeqXmlContext(PoolComponent.getPoolComponent())).read("Test/wave");
			// Of the file's three timed entries, the one with the unknown prefab "Nobody" is
			// dropped. The reference to the missing template stays, and so does the animation
			// whose clip is unknown, with a null clip.
			Assert.Equal(2, set.sequenceInfos.length);
			Assert.Equal("missing", ((ReferenceSequenceInfo)info(set, 0)).id);
			Assert.Null(((AnimationSequenceInfo)info(set, 1)).animationClip);

			Sequencer sequencer = controller.loadWaveSequencer("Test/wave");
			// After 3.5 s every start time has passed, and the Alfa appears within 0.1 s more.
			// With no clip it never ends, so the sequencer is still running 60 s later and
			// finishes only after alfa.hit(-1).
			sequencer.update(3.5f);
			sequencer.update(0.1f);
			AlienInfo alfa = Assert.Single(Level.all<AlienInfo>());
			sequencer.update(60);
			Assert.Equal(SequencerState.RUNNING, sequencer.getState());
			alfa.hit(-1);
			sequencer.update(0.1f);
			Assert.Equal(SequencerState.FINISHED, sequencer.getState());
		}
		finally
		{
			Resources.root = null;
		}
	}
}
