using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	public GameTests () {
		MApplication.instance = new MApplication();
		Screen.width = 800;
		Screen.height = 480;
	}

	static void Do (params string[] lines) {
		foreach (string line in lines) Program.Do(line);
	}

	static GameObject Find (string name) { return GameObject.Find(name); }
	static string Text (string label) { return Find(label).GetComponent<MLabel>().text; }
	static float X (string name) { return Find(name).transform.position.x; }
	static Vector2 Velocity (string name) { return Find(name).rigidbody2D.velocity; }
	static bool Plays (string sound) { return Find(sound).GetComponent<AudioSource>().isPlaying; }
	static bool FacesRight (string kitty) { return Find(kitty).transform.localScale.x < 0; }

	[Fact]
	public void ServeHangsOverTheChosenSide () {
		MApplication.instance.profile.side = 1;
		Do("open game");
		Assert.True(X("Ball") > 0);
		Do("touch ground");
		Assert.Equal(0.7f, Find("Ball").rigidbody2D.gravityScale);
	}

	[Fact]
	public void StillBallFoulsOnlyInPlay () {
		Do("open game", "frames 99", "touch ground", "frames 40", "place Ball 0 1 1 0", "frames 1", "place Ball 0 1 0 0", "frames 40");
		Assert.Equal("", Text("eventLabel"));
		Do("frames 21");
		Assert.Equal("Foul!", Text("eventLabel"));
	}

	[Fact]
	public void FifthTouchInARowFouls () {
		Do("open game", "touch character", "touch character", "touch character", "touch character", "place Ball 2 1", "touch bot", "touch bot", "touch bot", "touch bot");
		Assert.True(Plays("HitSnd") && Text("eventLabel") == "");
		Do("touch bot");
		Assert.Equal("Foul! 1 : 0", Text("eventLabel") + " " + Text("scoreLabel"));
	}

	[Fact]
	public void LandingScoresForTheOtherHalf () {
		Do("open game", "place bot 1 0", "axis Horizontal -1", "frames 2", "place Ball -3 0", "frames 1");
		Assert.Equal("Point! 0 : 1", Text("eventLabel") + " " + Text("scoreLabel"));
		Assert.True(Plays("PointSnd") && X("Ball") > 0 && X("bot") == -X("character") && FacesRight("character") && !FacesRight("bot"));
		Assert.InRange(Find("bot").GetComponent<BotController>().waitUntilFirstHit, 1, 2);
		Do("place Ball 3 0", "frames 1");
		Assert.True(Text("scoreLabel") == "1 : 1" && X("Ball") < 0);
	}

	[Fact]
	public void PointerShowsAHighBall () {
		Do("open game", "place Ball 1 7", "frames 1");
		Assert.Equal(new Vector3(1, 5, 0), Find("Pointer").transform.position);
		Assert.Equal("main", Find("Pointer").renderer.sortingLayerName);
		Do("place Ball 1 2", "frames 1");
		Assert.Equal("back", Find("Pointer").renderer.sortingLayerName);
	}

	[Fact]
	public void BotFollowsJumpsAndGoesBack () {
		Do("open game", "place Ball -3 0", "frames 2");
		Assert.Equal(0, Velocity("bot").x);
		Do("frames 100", "place Ball 1.8 1", "frames 1");
		Assert.True(Velocity("bot").x == 4 && Velocity("bot").y > 0 && FacesRight("bot"));
		Do("place bot 4 0", "place Ball -3 3", "frames 1");
		Assert.Equal(-4, Velocity("bot").x);
		Do("place bot 2.3 0", "frames 1");
		Assert.Equal(0, Velocity("bot").x);
		Do("place bot 4 0 4 0", "place Ball 2 3 10 0", "frames 1");
		Assert.Equal(4, Velocity("bot").x);
	}

	[Fact]
	public void PlayerRunsAndJumps () {
		Do("open settings", "click side_right", "click kitty_right", "open game", "axis Horizontal 0.5", "frames 1", "button Jump");
		Assert.True(X("character") > 0 && X("bot") < 0 && FacesRight("character"));
		Assert.Equal(1, Find("character").GetComponent<Animator>().values["kitty"]);
		Assert.True(Velocity("character").x == 2 && Velocity("character").y > 0);
	}

	[Fact]
	public void SettingsScreen () {
		Do("open settings", "drag SoundSlider 448", "click SoundBtn");
		Assert.True(MApplication.instance.profile.soundVolume == 0 && Plays("UpSnd") && Plays("DownSnd"));
		Assert.Equal(0.5f, Find("SoundBtn").GetComponent<MButton>().alpha);
		Do("click SoundBtn", "drag MusicSlider 0");
		Assert.True(MSound.volume == 1 && Find("MusicBtn").GetComponent<MButton>().alpha == 0.5f);
		Do("click kitty_right", "click side_right", "resize 1280 600", "key Escape");
		Assert.Equal("white right -60 Menu", Text("kitty") + " " + Text("side") + " " + Find("Label").GetComponent<MLabel>().aligmentPadding.y + " " + Application.loadedLevelName);
		Application.loadedLevelName = null;
		Do("click BackBtn");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
