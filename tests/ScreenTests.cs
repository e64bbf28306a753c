/*
 * Checks the menu screens and small scene scripts, each built on a fresh scene, by running frames.
 * It then reads PlayerPrefs, Application.levelAsked, GUI.shown and component state. Screen clicks
 * are given as fractions of the screen size. Back buttons store the next scene under loadScene and
 * ask for the loading level, which then opens the stored scene. Race buttons are pressed with
 * touches on their GUITextures, through one shared restart-and-pause helper. Engine.Clear starts a
 * new scene partway through a test while the PlayerPrefs stay.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	[Fact]
	public void SettingsReadTheStoredChoicesTogglePairsSaveVolumesAndBackOpensLoading ()
	{
		PlayerPrefs.SetInt("accel", 1);
		PlayerPrefs.SetInt("showtips", 1);
		PlayerPrefs.SetFloat("soundVol", 0.25f);
		PlayerPrefs.SetFloat("musicVol", 0.75f);
		// The stored values must come through two frames of the screen unchanged, so reading them
		// must not reset them to defaults.
		ScreenScript<settings>();
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("accel"));
		Assert.Equal(1, PlayerPrefs.GetInt("showtips"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("soundVol"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("musicVol"));

		// The accel pair toggles: its first button clears accel and its second sets it again.
		Click(Screen.width / 1.18f, Screen.height / 4.6f);
		Assert.Equal(0, PlayerPrefs.GetInt("accel"));
		Click(Screen.width / 1.66f, Screen.height / 4.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("accel"));
		Click(Screen.width / 2.146f, Screen.height / 1.7f);
		Assert.Equal(0, PlayerPrefs.GetInt("showtips"));
		// Click adds 2 to each coordinate, so the -2 lands exactly on the slider point. A quarter
		// width into the sound slider gives 0.5, and the music slider's left edge gives 0.
		Click(Screen.width / 2.5f + Screen.width / 4 - 2, Screen.height / 2.8f);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("soundVol"), 3);
		Click(Screen.width / 2.5f - 2, Screen.height / 2.1f);
		Assert.Equal(0, PlayerPrefs.GetFloat("musicVol"), 3);
		// No scene may be asked for until the back button is clicked.
		Assert.Null(Application.levelAsked);

		Click(Screen.width / 1.3f, Screen.height / 1.2f);
		Assert.Equal("menu", PlayerPrefs.GetString("loadScene"));
		Assert.Equal("loading", Application.levelAsked);
	}

	[Fact]
	public void BackButtonsStoreTheNextSceneAndTheLoadingScreenOpensIt ()
	{
		ScreenScript<bestlaps>();
		Click(Screen.width / 1.3f, Screen.height / 1.2f);
		Assert.Equal("menu", PlayerPrefs.GetString("loadScene"));
		Assert.Equal("loading", Application.levelAsked);

		Engine.Clear();
		ScreenScript<chooseCar>();
		Click(Screen.width / 1.3f, Screen.height / 1.2f);
		Assert.Equal("gamemode", PlayerPrefs.GetString("loadScene"));
		Assert.Equal("loading", Application.levelAsked);

		Engine.Clear();
		ScreenScript<loading>();
		Engine.Frame(0.02f);
		// PlayerPrefs survive Engine.Clear, so the loading screen opens the gamemode scene that
		// chooseCar stored, and draws only Fon and Logo.
		Assert.Equal("gamemode", Application.levelAsked);
		Assert.Equal(new[] { "Fon", "Logo" }, GUI.shown);
	}

	static void AssertRestartAndPause (RaceScene scene, string pauseScene)
	{
		// With level 3 loaded, a restart shows as a request for level 3. A Stationary touch must
		// not trigger it; only a Began touch does.
		Application.loadedLevel = 3;
		Engine.Frame(0.02f);
		Tap(TouchPhase.Stationary, scene.restartButton);
		Assert.Null(Application.levelAsked);
		Tap(TouchPhase.Began, scene.restartButton);
		Assert.Equal(3, Application.levelAsked);
		Tap(TouchPhase.Began, scene.pauseButton);
		Assert.Equal(pauseScene, Application.levelAsked);
	}

	[Fact]
	public void RestartReloadsTheSceneAndPauseOpensTheMenu ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana");
		scene.suzuki.GetComponent<PlayerCar_Script>().MobileInput = true;
		AssertRestartAndPause(scene, "menu");

		scene = new RaceScene("PlayerStig");
		AssertRestartAndPause(scene, "menu");

		// A Stig camera on an otherwise empty scene takes over the same buttons, and its pause
		// opens chooseRace instead of menu.
		Engine.Clear();
		mainCameraStig camera = Make("Camera").AddComponent<mainCameraStig>();
		camera.RestartButton = scene.restartButton;
		camera.PauseButton = scene.pauseButton;
		AssertRestartAndPause(scene, "chooseRace");
	}

	[Fact]
	public void MusicVolumeFollowsTheStoredVolume ()
	{
		GameObject music = Make("Music", typeof(AudioSource), typeof(musicVolume));
		PlayerPrefs.SetFloat("musicVol", 0.3f);
		Engine.Frame(0.02f);
		// The volume is applied again each frame, so a later change to musicVol shows on the next
		// frame.
		Assert.Equal(0.3f, music.audio.volume);
		PlayerPrefs.SetFloat("musicVol", 0.7f);
		Engine.Frame(0.02f);
		Assert.Equal(0.7f, music.audio.volume);
	}

	[Fact]
	public void ArrowColourSwingsBetweenItsTwoColours ()
	{
		GameObject arrow = Make("Arrow", typeof(Renderer));
		arrow.AddComponent<NaprColor>().duration = 2;
		// With a duration of 2, red and blue move in opposite directions: 0.25 and 0.75 after 1.5
		// seconds, and the reverse after 3.5 seconds in all.
		Engine.Frame(1.5f);
		Assert.Equal(new Color(0.25f, 0, 0.75f, 1), arrow.renderer.material.color);
		Engine.Frame(2);
		Assert.Equal(new Color(0.75f, 0, 0.25f, 1), arrow.renderer.material.color);
	}

	[Fact]
	public void OpponentLabelFacesAwayFromItsTargetAndHidesWithoutItsOpponent ()
	{
		TextLook label = Make("Label").AddComponent<TextLook>();
		label.target = Make("Camera").transform;
		label.target.position = new Vector3(0, 0, 10);
		label.Opponett = Make("PStigCar");
		TextLook other = Make("Label2").AddComponent<TextLook>();
		other.Opponett = Make("PJeremyCar");
		other.Opponett.active = false;
		Engine.Frame(0.02f);
		// With the target ahead on +z, the label's forward points to -z, away from it. The label
		// whose opponent is inactive turns itself off.
		Assert.Equal(new Vector3(0, 0, -1), label.transform.forward);
		Assert.False(other.gameObject.active);
	}

	[Fact]
	public void MirrorFollowsTheActiveCarAndHidesFarAway ()
	{
		mirrorDistane mirror = Make("Mirror", typeof(Renderer)).AddComponent<mirrorDistane>();
		mirror.other = Make("Suzuki").transform;
		mirror.other.active = false;
		mirror.other2 = Make("Kia").transform;
		// Only the active car, the Kia here, counts: the mirror shows it at 59 units but hides it
		// at 60.
		mirror.other2.position = new Vector3(0, 0, 59);
		Engine.Frame(0.02f);
		Assert.True(mirror.renderer.enabled);
		mirror.other2.position = new Vector3(0, 0, 60);
		Engine.Frame(0.02f);
		Assert.False(mirror.renderer.enabled);
	}

	[Fact]
	public void AdPictureIsDrawnOnlyWhenThereIsOne ()
	{
		showAdTexture ad = Make("Ad").AddComponent<showAdTexture>();
		Engine.Frame(0.02f);
		// Without a texture nothing is drawn; once one is set, exactly that texture is drawn.
		Assert.Empty(GUI.shown);
		ad.aTexture = new Texture2D { name = "ad" };
		Engine.Frame(0.02f);
		Assert.Equal(new[] { "ad" }, GUI.shown);
	}
}
