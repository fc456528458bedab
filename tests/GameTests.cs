/*
 * Tests play the game through Program's own commands and then read components back from the world.
 * Each test's constructor sends console output into log, deletes the saved PlayerPrefs and starts
 * the program afresh, so every test begins at the menu. The world, the console and the PlayerPrefs
 * file are static and shared, which is why tests must not run in parallel. PlayTests starts at the
 * menu, while RuleTests first enters the cat's level.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the start's own scenes and commands, from a fresh world.
public abstract class Dunia
{
	/// <summary>
	/// Everything printed, Debug.Log included, lands here, so tests can search for messages such as
	/// "Selamat Berhasil".
	/// </summary>
	protected readonly StringWriter log = new StringWriter();

	protected Dunia ()
	{
		// Output is redirected before Mulai, so the first level's load is captured too.
		Console.SetOut(log);
		// Without this, what an earlier test saved, such as a dismissed hint, would carry over to
		// the next.
		PlayerPrefs.DeleteAll();
		Program.Mulai();
	}

	protected static void Play (params string[] commands)
	{
		foreach (string command in commands) Program.Jalankan(command);
	}

	protected static void Place (int pieces)
	{
		// Pieces go onto their own slots in order, 1 onto b1 up to n onto bn.
		for (int i = 1; i <= pieces; i++) Play("drag " + i + " b" + i);
	}

	/// <summary>
	/// Both look up only active objects, so a missing or hidden name fails the test with a
	/// NullReferenceException.
	/// </summary>
	protected static T Part<T> (string name) => GameObject.Find(name).GetComponent<T>();
	protected static Vector3 At (string name) => GameObject.Find(name).transform.position;
}

public class PlayTests : Dunia
{
	[Fact]
	public void ChoosingAnAnimalPlaysItThenLoadsItsScene ()
	{
		Part<valuetemporary>("ValueTemporary").counting = 3;
		Play("click kucing");
		Assert.Equal("kucing", Part<valuetemporary>("ValueTemporary").hewan);
		Assert.True(Part<AudioSource>("Pengaturan Musik").isPlaying);
		Assert.Equal("kucing", Part<AudioSource>("Pengaturan Musik").clip.name);
		// The click's frame plus 46 frames make 0.94 s, too early for the level change; the next
		// wait adds 11 frames, 1.16 s in all.
		Play("wait 0.9");
		Assert.Equal(3, Part<valuetemporary>("ValueTemporary").counting);
		Play("wait 0.2");
		Assert.Equal(0, Part<valuetemporary>("ValueTemporary").counting);
		Assert.NotNull(GameObject.Find("Ejaan"));
	}

	[Fact]
	public void MusicFadesOutAfterAHoldThenStopsAtFullVolume ()
	{
		Play("click kucing", "wait 1.1", "click Ejaan", "wait 7.5");
		Assert.InRange(Part<AudioSource>("MusicManager").volume, 0.45f, 0.55f);
		Play("wait 1.5");
		Assert.False(Part<AudioSource>("MusicManager").isPlaying);
		Assert.Equal(1, Part<AudioSource>("MusicManager").volume);
	}

	[Fact]
	public void AWrongDropGoesBackAndARightOneSnaps ()
	{
		// "click kucing" and "wait 1.1" take 57 frames, 1.14 s, enough for the level to load.
		Play("click kucing", "wait 1.1", "drag 2 b3");
		Assert.Equal(new Vector3(2, 0, 0), At("2"));
		Play("drag 1 b1");
		Assert.Equal(At("b1"), At("1"));
		Assert.Equal(1, Part<valuetemporary>("ValueTemporary").counting);
		Assert.Equal("benarnempatin", Part<AudioSource>("berhasil").clip.name);
	}

	[Fact]
	public void PlacingEveryPieceWinsTheRound ()
	{
		Play("click kucing", "wait 1.1");
		Place(6);
		Assert.Contains("Selamat Berhasil", log.ToString());
		Assert.All(Enumerable.Range(1, 5), i => Assert.True(Part<ParticleSystem>("subring3" + i).enableEmission && Part<ParticleSystem>("subring1" + i).enableEmission));
		Assert.Equal("happykids", Part<AudioSource>("berhasil").clip.name);
		Play("wait 1");
		Assert.InRange(At("Ejaan").y, -0.45f, -0.35f);
		Play("wait 1", "click 3", "call 1 kirim");
		// The expected log ends with "kirim" and then "6", the cat's piece count.
		Assert.Equal(new Vector3(0, -0.8f, 0), At("Ejaan"));
		Assert.Equal("kucing", Part<AudioSource>("MusicManager").clip.name);
		Assert.EndsWith("kirim" + Environment.NewLine + "6" + Environment.NewLine, log.ToString());
	}

	[Fact]
	public void TappingTheLabelSpellsTheAnimal ()
	{
		Play("click kucing", "wait 1.1", "click Ejaan");
		Assert.True(Part<AudioSource>("MusicManager").isPlaying);
		Assert.Equal("KUCING", Part<AudioSource>("MusicManager").clip.name);
	}

	[Fact]
	public void NavigationMovesThePlaneGoesBackAndExits ()
	{
		Play("click kucing", "wait 1.1", "call Back loop", "call Back stop");
		Assert.Equal(new Vector3(0, 0, -0.02f), At("Plane"));
		Play("click Back", "wait 0.9");
		Assert.NotNull(GameObject.Find("Plane"));
		Play("wait 0.2", "click Exit");
		Assert.NotNull(GameObject.Find("kucing"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void TheHintShowsOnlyUntilItIsDismissed ()
	{
		Assert.NotNull(GameObject.Find("keterangan"));
		Assert.Null(GameObject.Find("Window Panel"));
		Play("click OK");
		Assert.Null(GameObject.Find("keterangan"));
		Assert.Null(GameObject.Find("OK"));
		Assert.NotNull(GameObject.Find("Window Panel"));
		// Mulai keeps only PlayerPrefs, so the dismissed hint must stay dismissed through it.
		Program.Mulai();
		Assert.Null(GameObject.Find("keterangan"));
		Assert.NotNull(GameObject.Find("Window Panel"));
	}

	[Fact]
	public void TheViewportFollowsItsCornersEachFrame ()
	{
		Play("click kucing", "wait 1.1");
		Camera viewport = Part<Camera>("Viewport Camera");
		Assert.Equal(new Rect(0.35f, 0.4f, 0.3f, 0.3f), viewport.rect);
		Assert.Equal(0.3f, viewport.orthographicSize);
		// With TopLeft at (-4,2) its screen x becomes 400 - 240 = 160, so the rect starts at 0.2
		// and spans (520-160)/800 = 0.45.
		GameObject.Find("TopLeft").transform.position = new Vector3(-4, 2, 0);
		Play("wait 0.02");
		Assert.Equal(new Rect(0.2f, 0.4f, 0.45f, 0.3f), viewport.rect);
	}

	[Fact]
	public void ThePlaneShowsTheDogPicture ()
	{
		Play("click kucing", "wait 1.1");
		Assert.Equal("Anjing", Part<Renderer>("Plane").material.mainTexture.name);
	}

	[Fact]
	public void TheChoiceSurvivesSceneChangesAndTheMenusCopyGoes ()
	{
		valuetemporary first = Part<valuetemporary>("ValueTemporary");
		Play("click kucing", "wait 1.1");
		Assert.Same(first, Part<valuetemporary>("ValueTemporary"));
		Play("click Back", "wait 1.1");
		// The menu builds a new ValueTemporary, yet only the first one remains.
		Assert.Single(Resources.FindObjectsOfTypeAll(typeof(GameObject)), g => g.name == "ValueTemporary");
		Assert.Same(first, Part<valuetemporary>("ValueTemporary"));
		Assert.Equal("kucing", first.hewan);
	}
}

public class RuleTests : Dunia
{
	public RuleTests ()
	{
		// This runs after the base constructor, so each rule test starts in the cat's level with
		// six pieces.
		Play("click kucing", "wait 1.1");
	}

	[Fact]
	public void AWrongDropAfterARightOneStillGoesBack ()
	{
		Play("drag 1 b1", "drag 2 b3");
		Assert.Equal(new Vector3(2, 0, 0), At("2"));
	}

	[Fact]
	public void APlacedPieceCannotBeDraggedAgain ()
	{
		Play("drag 1 b1", "drag 1 b2");
		Assert.Equal(At("b1"), At("1"));
		Assert.Equal(1, Part<valuetemporary>("ValueTemporary").counting);
	}

	[Fact]
	public void TheMonkeyIsNotWonAtSixPieces ()
	{
		// Back to the menu, then into the monkey's level, which has eight pieces.
		Play("click Back", "wait 1.1", "click monyet", "wait 1.1");
		Place(6);
		Assert.DoesNotContain("Selamat Berhasil", log.ToString());
		Play("drag 7 b7", "drag 8 b8");
		Assert.Contains("Selamat Berhasil", log.ToString());
	}

	[Fact]
	public void TappingAPieceBeforeTheWinPlaysNothing ()
	{
		Play("drag 1 b1", "click 1");
		Assert.False(Part<AudioSource>("MusicManager").isPlaying);
	}
}
