/*
 * Drives the engine clock in 1/64 s frames and checks the fuel countdown, the refuel and exit
 * dialogs, the pause they apply, and the ad requests. Each test builds a new Scene, which empties
 * the object list, so AdmobAd.Instance starts a fresh request list.
 */
using UnityEngine;
using Xunit;

// The stand-ins hold static state, so the tests run one at a time, each on a new scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class FuelTests
{
	readonly FuelScript fuel = new Scene ().fuel;

	static void Paused (bool paused)
	{
		// Paused means timeScale 0.001 and volume 0, and both are compared exactly.
		Assert.Equal (paused ? 0.001f : 1, Time.timeScale);
		Assert.Equal (paused ? 0 : 1, AudioListener.volume);
	}

	[Fact]
	public void NewGameOpensWithDialogsHidden ()
	{
		Assert.False (fuel.dialogCanvas.activeSelf || fuel.exitCanvas.activeSelf || fuel.reward.activeSelf);
	}

	[Fact]
	public void LowFuelWarningStartsAtFiveSecondsTruncated ()
	{
		// 145 s less one frame is 9279 frames, exact because the frame time is a power of two. The
		// next frame reaches 145 s.
		PlayerLoop.Run (145 - PlayerLoop.frameTime);
		Assert.Equal ("", fuel.guiText.text);
		PlayerLoop.Frame ();
		Assert.Equal ("Low fuel: 5...", fuel.guiText.text);
		// 48 more frames reach 145.75 s, and by then the text must drop to 4.
		PlayerLoop.Run (0.75f);
		Assert.Equal ("Low fuel: 4...", fuel.guiText.text);
	}

	[Fact]
	public void OutOfFuelOpensRefuelDialogSlowsTimeAndMutes ()
	{
		// This runs 9593 frames, and the 9594th frame is the one that must open the dialog.
		PlayerLoop.Run (150 - 7 * PlayerLoop.frameTime);
		Assert.Equal ("Low fuel: 0...", fuel.guiText.text);
		PlayerLoop.Frame ();
		Assert.True (fuel.dialogCanvas.activeSelf);
		Assert.Equal ("", fuel.guiText.text);
		Paused (true);
	}

	[Fact]
	public void RefuelShowsAdAndFillsTheTank ()
	{
		// Run counts unscaled frames, while the clock advances by frameTime times timeScale. Once
		// the dialog pauses the game, the remaining frames barely move the clock.
		PlayerLoop.Run (150);
		fuel.ClickRefuel ();
		Assert.Equal (new[] { "show" }, AdmobAd.Instance ().requests);
		Assert.False (fuel.dialogCanvas.activeSelf);
		Paused (false);
		PlayerLoop.Run (145);
		Assert.Equal ("Low fuel: 5...", fuel.guiText.text);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void EscapeOpensExitDialogAndNoClosesIt (bool withHelp)
	{
		// Replaces the field's scene. Without help, no TextHelp object exists.
		var scene = new Scene (withHelp);
		Input.keyDown = KeyCode.Escape;
		PlayerLoop.Frame ();
		Assert.True (scene.fuel.exitCanvas.activeSelf);
		Paused (true);
		scene.fuel.ClickExitNo ();
		Assert.False (scene.fuel.exitCanvas.activeSelf);
		Paused (false);
		Assert.Equal (withHelp ? "GO" : null, scene.help?.text);
		Assert.Equal (withHelp, scene.help?.GetComponent<Animation> ().isPlaying ?? false);
	}

	[Fact]
	public void ExitYesShowsAdAndLoadsLevelZero ()
	{
		fuel.ShowDialogExit ();
		fuel.ClickExitYes ();
		Paused (false);
		Assert.Equal (new[] { "show" }, AdmobAd.Instance ().requests);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void GameLoadsAnInterstitialEvery180Seconds ()
	{
		var requests = AdmobAd.Instance ().requests;
		PlayerLoop.Run (100);
		fuel.ClickRefuel ();
		// Engine time reaches 180 s here, and later 360 s, exactly on the single frames that
		// follow the count checks.
		PlayerLoop.Run (80 - PlayerLoop.frameTime);
		Assert.Single (requests);
		PlayerLoop.Frame ();
		Assert.Equal (new[] { "show", "load False" }, requests);
		PlayerLoop.Run (69);
		fuel.ClickRefuel ();
		PlayerLoop.Run (111 - PlayerLoop.frameTime);
		Assert.Equal (3, requests.Count);
		PlayerLoop.Frame ();
		Assert.Equal (new[] { "show", "load False", "show", "load False" }, requests);
	}

	[Fact]
	public void RateAndDoubleChangeNothing ()
	{
		fuel.ClickRate ();
		fuel.ClickDouble ();
		Assert.False (fuel.reward.activeSelf);
		Paused (false);
		Assert.Empty (AdmobAd.Instance ().requests);
	}
}
