using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays in the example's scene, through the game's own scripts.
/// </summary>
public class GameTests {
	readonly Igra igra;
	readonly Interfejs intf;
	readonly Audio zvuk;
	readonly Rigidbody2D telo;
	readonly Animator anim;

	/// <summary>
	/// The scene, input and saved statistics are static, so tests run one at a time. xUnit makes a
	/// new instance per test, so each gets a fresh scene, cleared statistics and a reset jet flag,
	/// with one frame stepped before the parts are looked up.
	/// </summary>
	public GameTests() {
		Program.BuildScene();
		Statistics.ResetPlayerPrefs();
		JetPack.bJetActive = false;
		Program.Frames(Program.FrameTime);
		igra = Camera.main.GetComponent<Igra>();
		intf = Camera.main.GetComponent<Interfejs>();
		zvuk = GameObject.Find("AUDIO").GetComponent<Audio>();
		telo = GameObject.Find("Ljubimac").GetComponent<Rigidbody2D>();
		anim = GameObject.Find("Pet").GetComponent<Animator>();
	}

	static void Tilt(float x) {
		Input.acceleration = new Vector3(x, 0f, 0f);
		Program.Frames(Program.FrameTime);
	}

	static bool CollidersOn() {
		GameObject pet = GameObject.Find("Ljubimac");
		return pet.GetComponent<BoxCollider2D>().enabled || pet.GetComponent<CircleCollider2D>().enabled || pet.GetComponent<PolygonCollider2D>().enabled;
	}

	[Fact]
	public void TapJumpsOnGroundAndOnceMoreInTheAir() {
		// A tap over a UI element must not jump.
		UnityEngine.EventSystems.EventSystem.current.pointerOverUI = true;
		Program.Tap();
		Assert.Equal(0f, telo.velocity.y);
		UnityEngine.EventSystems.EventSystem.current.pointerOverUI = false;

		Program.Tap();
		// A ground jump gives 10, the air jump 12, and a third tap in the air nothing until the
		// pet touches ground again.
		Assert.Equal(10f, telo.velocity.y);
		Assert.True(zvuk.Skok.isPlaying);
		Program.Touch("Ljubimac", "OnTriggerExit2D", "Tlo");
		Program.Tap();
		Assert.Equal(12f, telo.velocity.y, 3);
		Assert.True(anim.GetBool("bJumpMore"));
		telo.velocity = Vector2.zero;
		Program.Tap();
		Assert.Equal(0f, telo.velocity.y);

		Program.Touch("Ljubimac", "OnTriggerStay2D", "Tlo");
		Program.Tap();
		Assert.Equal(10f, telo.velocity.y);
	}

	[Fact]
	public void TiltSteersFasterOnGroundCappedWithDeadZone() {
		Tilt(0.5f);
		// Ground steering is 25 times the tilt: 0.5 gives 12.5, -0.9 would give -22.5 but is
		// capped at -20, and 0.09 falls in the dead zone. In the air the factor is 10, so 0.5
		// gives 5.
		Assert.Equal(12.5f, telo.velocity.x);
		Tilt(-0.9f);
		Assert.Equal(-20f, telo.velocity.x);
		Tilt(0.09f);
		Assert.Equal(0f, telo.velocity.x);
		Program.Touch("Ljubimac", "OnTriggerExit2D", "Tlo");
		Tilt(0.5f);
		Assert.Equal(5f, telo.velocity.x);
	}

	[Fact]
	public void CatchingFruitScoresAndTakesItOutOfPlay() {
		Program.Touch("Ljubimac", "OnTriggerEnter2D", "Jabuka");
		Assert.Equal("1", intf.score.text);
		Assert.Null(GameObject.Find("Jabuka"));
		Assert.True(zvuk.Coin01.isPlaying);
	}

	[Fact]
	public void PoisonEndsTheRoundAndShowsTheMenuAfterThreeSeconds() {
		// One second is played before the poison, so the saved high-score time is 1.
		Program.Touch("Ljubimac", "OnTriggerEnter2D", "Jabuka");
		Program.Frames(1f);
		Program.Touch("Ljubimac", "OnTriggerEnter2D", "Otrov");
		Transform model = GameObject.Find("Pet").transform;
		Assert.False(model.Find("Mesh").renderer.enabled);
		Assert.False(model.Find("Jetpack").renderer.enabled);
		Assert.False(CollidersOn());
		Assert.True(igra.bZaustavi && igra.bKraj);
		Assert.True(zvuk.poison.isPlaying || zvuk.bomba2.isPlaying);
		Assert.Null(GameObject.Find("Otrov"));

		// 2.9 s is 87 frames, still short of the three-second delay; 0.2 s more passes it.
		Program.Frames(2.9f);
		Assert.False(intf.meniKraj.activeSelf);
		Program.Frames(0.2f);
		Assert.True(intf.meniKraj.activeSelf);
		Assert.Equal("1", intf.poeniKraj.text);
		Assert.Equal(1, Statistics.GetGamesPlayed());
		Assert.Equal(1, Statistics.GetFruitsCollected());
		Assert.Equal(1, Statistics.GetHighScore());
		Assert.Equal(1, Statistics.GetHighScorePT());
	}

	[Fact]
	public void FallingEndsTheRoundAfterOneSecondCountingOnlyPlayedTime() {
		// The five paused seconds don't count; only the one second after resuming is saved as play
		// time.
		igra.Pauziraj();
		Program.Frames(5f);
		igra.bZaustavi = false;
		Program.Frames(1f);
		Program.Touch("Ljubimac", "OnTriggerEnter2D", "Kraj");
		Assert.True(zvuk.falling.isPlaying);
		Assert.False(CollidersOn());
		// The fall ends the round after one second: 0.9 s is too soon, 1.1 s is past it.
		Program.Frames(0.9f);
		Assert.False(intf.meniKraj.activeSelf);
		Program.Frames(0.2f);
		Assert.True(intf.meniKraj.activeSelf);
		Assert.Equal(1, Statistics.GetGamesPlayed());
		Assert.Equal(1, Statistics.GetPlayTime());
	}

	[Fact]
	public void PauseSleepsThePetAndResumeRestoresItsVelocity() {
		Transform otrov = GameObject.Find("Otrov").transform;
		telo.velocity = new Vector2(0f, 4f);
		igra.Pauziraj();
		Program.Frames(1f);
		Assert.True(telo.IsSleeping());
		Assert.Equal(0f, anim.speed);
		// The hazard falls 2.05 per second but moves for only one frame of the paused second.
		Assert.Equal(8f - 2.05f * Program.FrameTime, otrov.position.y, 3);

		igra.bZaustavi = false;
		Program.Frames(Program.FrameTime);
		Assert.False(telo.IsSleeping());
		Assert.Equal(4f, telo.velocity.y);
	}

	[Fact]
	public void HazardFallsAndIsRemovedLowOrAtTheEnd() {
		Transform otrov = GameObject.Find("Otrov").transform;
		float y = otrov.position.y;
		Program.Frames(1f);
		// The hazard falls 2.05 units per second and is gone after five seconds in all.
		Assert.Equal(y - 2.05f, otrov.position.y, 3);
		Program.Frames(4f);
		Assert.Null(GameObject.Find("Otrov"));

		Program.BuildScene();
		Program.Frames(Program.FrameTime);
		// Ending the round also removes the hazard.
		Camera.main.GetComponent<Igra>().bKraj = true;
		Program.Frames(Program.FrameTime);
		Assert.Null(GameObject.Find("Otrov"));
	}

	[Fact]
	public void FruitCracksTheRockUntilTheFourthBreaksIt() {
		Transform kamen = GameObject.Find("Kamen").transform;
		AudioSource[] zvuci = { zvuk.brakGround1, zvuk.brakGround2, zvuk.brakGround3 };
		string[] voce = { "Jabuka", "Kruska", "Sljiva" };
		for (int i = 0; i < 3; i++) {
			Program.Touch("Kamen", "OnTriggerEnter2D", voce[i]);
			for (int j = 0; j < 3; j++)
				Assert.Equal(i == j, kamen.Find("pukotina_" + (j + 1)).renderer.enabled);
			Assert.True(zvuci[i].isPlaying);
			Assert.Null(GameObject.Find(voce[i]));
		}
		Program.Touch("Kamen", "OnTriggerEnter2D", "Tresnja");
		Assert.Null(GameObject.Find("Kamen"));
		Assert.True(zvuk.destroyGround.isPlaying);

		Program.BuildScene();
		Program.Frames(Program.FrameTime);
		// Poison hitting the rock is removed.
		Program.Touch("Kamen", "OnTriggerEnter2D", "Otrov");
		Assert.Null(GameObject.Find("Otrov"));
	}

	[Fact]
	public void LandingSoundPlaysAfterAJumpOnly() {
		Transform doskok = GameObject.Find("Doskok").transform;
		GameObject.Find("Ljubimac").transform.position = new Vector3(2f, 3f, 0f);
		Program.Frames(Program.FrameTime);
		// The landing sensor follows the pet.
		Assert.Equal(2f, doskok.position.x);
		Assert.Equal(3f, doskok.position.y);

		Program.Touch("Doskok", "OnTriggerEnter2D", "Tlo");
		Program.Touch("Ljubimac", "OnTriggerStay2D", "Tlo");
		// Touching ground without a jump plays no landing sound; after a tap it does, and the
		// pet's own ground contact plays it too.
		Assert.False(zvuk.doskok.isPlaying);
		Program.Tap();
		Program.Touch("Doskok", "OnTriggerEnter2D", "Tlo");
		Assert.True(zvuk.doskok.isPlaying);
		zvuk.doskok.Stop();
		Program.Touch("Ljubimac", "OnTriggerStay2D", "Tlo");
		Assert.True(zvuk.doskok.isPlaying);
	}

	[Fact]
	public void JetFlamesBurnWhileThePetRises() {
		ParticleSystem levi = GameObject.Find("JET_L").GetComponent<ParticleSystem>();
		ParticleSystem desni = GameObject.Find("JET_D").GetComponent<ParticleSystem>();
		telo.velocity = new Vector2(0f, 5f);
		// Rising at 5 lights both flames; falling at -1 puts them out.
		Program.Frames(2 * Program.FrameTime);
		Assert.True(levi.isPlaying && desni.isPlaying);
		telo.velocity = new Vector2(0f, -1f);
		Program.Frames(2 * Program.FrameTime);
		Assert.False(levi.isPlaying || desni.isPlaying);
	}

	[Fact]
	public void ButtonFiresOnPressAndReleaseOnIt() {
		Vector3 naDugmetu = new Vector3(600f, 1150f, 10f);
		GameObject dugme = new GameObject("Pauza") { tag = "button" };
		dugme.AddComponent<Animator>();
		GameObject povrsina = new GameObject("Povrsina");
		povrsina.transform.parent = dugme.transform;
		povrsina.transform.position = Camera.main.ScreenToWorldPoint(naDugmetu);
		povrsina.AddComponent<BoxCollider2D>();
		// The event is static, so the handler is removed in finally or it would catch clicks from
		// later tests.
		System.Collections.Generic.List<GameObject> kliknuto = new System.Collections.Generic.List<GameObject>();
		BtnClick.OnBtnClickEventHandler klik = kliknuto.Add;
		BtnClick.OnBtnClick += klik;
		try {
			Input.mousePosition = naDugmetu;
			Program.Tap();
			Assert.Equal(new[] { dugme }, kliknuto);

			// Pressed on the button and released off it: the button shows down, then up, but no
			// click fires.
			Input.pressedThisFrame = true;
			Engine.Frame(Program.FrameTime);
			Assert.True(dugme.GetComponent<Animator>().GetBool("bBtnDown"));
			Input.mousePosition = new Vector3(100f, 1150f, 10f);
			Input.releasedThisFrame = true;
			Engine.Frame(Program.FrameTime);
			Assert.False(dugme.GetComponent<Animator>().GetBool("bBtnDown"));
			Assert.Single(kliknuto);

			// With the menu flag set, only buttons tagged buttonMeni fire.
			BtnClick.bMeni = true;
			Input.mousePosition = naDugmetu;
			Program.Tap();
			Assert.Single(kliknuto);
			dugme.tag = "buttonMeni";
			Program.Tap();
			Assert.Equal(2, kliknuto.Count);
		} finally {
			BtnClick.OnBtnClick -= klik;
			BtnClick.bMeni = false;
		}

		// Corner markers span x -5.12 to 5.12 and y 0 to twice the orthographic size.
		float vrh = 2f * Camera.main.orthographicSize;
		Assert.Equal(new[] { -5.12f, vrh }, new[] { GameObject.Find("LevoGore").transform.position.x, GameObject.Find("LevoGore").transform.position.y });
		Assert.Equal(new[] { 5.12f, 0f }, new[] { GameObject.Find("DesnoDole").transform.position.x, GameObject.Find("DesnoDole").transform.position.y });
	}

	[Fact]
	public void LayoutFollowsTheAspect() {
		// 5.12 × 1280 / 720 ≈ 9.102; the camera sits that high, so the screen bottom is at y 0.
		Assert.Equal(5.12f * 1280f / 720f, Camera.main.orthographicSize, 3);
		Assert.Equal(Camera.main.orthographicSize, Camera.main.transform.position.y, 3);

		Screen.width = 800;
		Screen.height = 1200;
		GameObject grupa = new GameObject("Dugmad");
		GameObject dete = new GameObject("Dugme");
		dete.transform.parent = grupa.transform;
		ScaleBtn scale = grupa.AddComponent<ScaleBtn>();
		scale.scale4_3 = 1f;
		scale.scale16_9 = 2f;
		scale.posX4_3 = 1f;
		scale.posX16_9 = 4f;
		Program.Frames(Program.FrameTime);
		// At 800 by 1200 the aspect is 1.5, which lies 0.375 of the way from 4:3 (1.333) to 16:9
		// (1.778): scale 1 + 0.375 × 1 = 1.375 and x 1 + 0.375 × 3 = 2.125.
		Assert.Equal(1.375f, dete.transform.localScale.x, 3);
		Assert.Equal(2.125f, grupa.transform.localPosition.x, 3);
	}

	[Fact]
	public void SplashMarksItselfShown() {
		GlavniMeni.bSplash = false;
		new GameObject("Splash").AddComponent<SplashScreen>();
		Program.Frames(Program.FrameTime);
		Assert.True(GlavniMeni.bSplash);
	}

	[Fact]
	public void StatisticsAddUpAndKeepOnlyAHigherScore() {
		// 3725 s is 01:02:05 and stays the longest; the total of 3825 s is 01:03:45.
		Statistics.AddPlayTime(3725);
		Statistics.AddPlayTime(100);
		Assert.Equal("01:03:45", Statistics.GetFormatedTimePlayed());
		Assert.Equal("01:02:05", Statistics.GetFormatedLongestTimePlayed());
		Statistics.AddFruitsCollected(2);
		Statistics.AddFruitsCollected(3);
		Assert.Equal(5, Statistics.GetFruitsCollected());
		Statistics.AddGamesPlayed();
		Statistics.AddGamesPlayed();
		Assert.Equal(2, Statistics.GetGamesPlayed());

		Statistics.SetHighScore(5, 61);
		// An equal or lower score keeps the first record, with its 61 s and its date.
		Statistics.SetHighScore(5, 10);
		Statistics.SetHighScore(3, 10);
		Assert.Equal(5, Statistics.GetHighScore());
		Assert.Equal("00:01:01", Statistics.GetFormatedHighScorePT());
		Assert.Equal(System.DateTime.Today.ToString("dd.MM.yyyy"), Statistics.GetFormatedHighScoreDate());
		Statistics.SetHighScore(7, 10);
		Assert.Equal(7, Statistics.GetHighScore());

		Statistics.ResetPlayerPrefs();
		Assert.Equal(0, Statistics.GetPlayTime() + Statistics.GetFruitsCollected() + Statistics.GetGamesPlayed() + Statistics.GetHighScore());
	}

	[Fact]
	public void EveryThirdRoundShowsAnAdAndReloadsTheLevel() {
		Ads ads = GameObject.Find("Ads").GetComponent<Ads>();
		AndroidJavaObject.calls.Clear();
		// Only the third call shows the ad and reloads the level; the kept Ads object survives,
		// the pet does not, and the count starts over.
		Assert.False(ads.PrikaziRekalmu());
		Assert.False(ads.PrikaziRekalmu());
		Assert.NotNull(GameObject.Find("Ljubimac"));
		Assert.True(ads.PrikaziRekalmu());
		Assert.Null(GameObject.Find("Ljubimac"));
		Assert.NotNull(GameObject.Find("Ads"));
		Assert.Equal(new[] { "ShowBanner(2)" }, AndroidJavaObject.calls);
		Assert.False(ads.PrikaziRekalmu());
		// The reloaded scene brings its own copies of the kept objects, which remove themselves.
		Assert.True(new GameObject("Ads").AddComponent<Ads>() == null);
		Assert.True(new GameObject("AUDIO").AddComponent<Audio>() == null);
	}

	[Fact]
	public void SoundAndEffectsSwitchOffAndBackToTheirVolumes() {
		// Each source gets its own volume, 0.01 for the first field, Loop01, so a wrong restore
		// shows.
		FieldInfo[] polja = typeof(Audio).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		for (int i = 0; i < polja.Length; i++)
			((AudioSource)polja[i].GetValue(zvuk)).volume = (i + 1) / 100f;
		Assert.True(zvuk.Loop01.isPlaying);

		// Turning effects off silences effects such as lavez but leaves Loop01 at its volume.
		zvuk.FXEnabled = false;
		Assert.Equal(0f, zvuk.lavez.volume);
		Assert.Equal(0.01f, zvuk.Loop01.volume);
		zvuk.FXEnabled = true;
		for (int i = 1; i < polja.Length; i++)
			Assert.Equal((i + 1) / 100f, ((AudioSource)polja[i].GetValue(zvuk)).volume);

		zvuk.SoundEnabled = false;
		Assert.Equal(0f, zvuk.Loop01.volume);
		zvuk.SoundEnabled = true;
		Assert.Equal(0.01f, zvuk.Loop01.volume);
	}

	[Fact]
	public void CMSCallsTheActivityAndAnswersItsCallbacks() {
		ZenvirixCMS cms = ZenvirixCMS.Instance;
		AndroidJavaObject.calls.Clear();
		cms.FlurryEvent("level", "CLICK", "5");
		cms.GetValueFromServerByButton();
		cms.SetOptionIDByButton(10);
		cms.SetFieldIDByButton(83);
		cms.GetValueFromServerByButton();
		Assert.Equal(new[] { "FlurryEvent(level#CLICK#5)", "getValueFromServer(10, 83)" }, AndroidJavaObject.calls);

		System.IO.StringWriter log = new System.IO.StringWriter();
		System.IO.TextWriter izlaz = System.Console.Out;
		// Console output is process-wide, so it is restored in finally.
		System.Console.SetOut(log);
		try {
			AndroidJavaObject.calls.Clear();
			cms.SendMessage("OnCMSReady", "true");
			// A value other than true leaves the CMS initialized.
			cms.SendMessage("OnCMSReady", "?");
			Assert.True(ZenvirixCMS.CMSinitialized);
			cms.SendMessage("BannerStatus", "Ready");
			Assert.True(ZenvirixCMS.bannerReady);
			cms.SendMessage("InterstitialStatus", "Ready#3");
			cms.SendMessage("InterstitialStatus", "Ready#4");
			cms.SendMessage("StickeeStatus", "Ready#7");
			Application.LoadLevel(1);
			new GameObject("CMS").AddComponent<ZenvirixCMS>();
			Application.LoadLevel(3);
			Assert.Equal(new[] { "ShowBanner(2)", "ShowStartInterstitial(3)", "ShowStickeeAds(7)", "ShowBanner(2)" }, AndroidJavaObject.calls);
			cms.SendMessage("VideoRewardStatus", "Ended#5");
			cms.SendMessage("ReturnedValueFromServer", "42#10#83");
			Assert.Contains("VIDEO AD ENDED", log.ToString());
			Assert.Contains("Procitana vrednost sa servera je: 42", log.ToString());
		} finally {
			System.Console.SetOut(izlaz);
		}
	}

	[Fact]
	public void CMSRejectsMalformedNativeMessages() {
		ZenvirixCMS cms = ZenvirixCMS.Instance;
		AndroidJavaObject.calls.Clear();
		// A status without its '#' part throws IndexOutOfRangeException, a non-number id throws
		// FormatException, and none of them reaches the activity.
		Assert.Throws<System.IndexOutOfRangeException>(() => cms.SendMessage("InterstitialStatus", "Ready"));
		Assert.Throws<System.IndexOutOfRangeException>(() => cms.SendMessage("VideoRewardStatus", "Ready"));
		Assert.Throws<System.FormatException>(() => cms.SendMessage("StickeeStatus", "Ready#x"));
		Assert.Empty(AndroidJavaObject.calls);
	}

	[Fact]
	public void PurchaseCallbacksAnswerNoPurchase() {
		iOSBridge most = new GameObject("iOSBridge").AddComponent<iOSBridge>();
		// The platform is set back so later tests run as Android.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal("", most.RemoveAdsCallback() + most.RestorePurchaseCallback());
		Application.platform = RuntimePlatform.Android;
	}

	[Fact]
	public void EachLegPlaysItsStep() {
		petRun noge = GameObject.Find("Pet").GetComponent<petRun>();
		noge.PlaySound(1);
		Assert.True(zvuk.run1.isPlaying && !zvuk.run2.isPlaying);
		noge.PlaySound(2);
		Assert.True(zvuk.run2.isPlaying);
	}

	[Fact]
	public void PetBlinksAndIdlesOnItsTimers() {
		// The eyes close within the first second; the second idle comes only within twenty.
		Program.Frames(1f);
		Assert.True(anim.GetBool("tEyesClose"));
		Assert.False(anim.GetBool("tIdle2"));
		Program.Frames(19f);
		Assert.True(anim.GetBool("tIdle2"));
	}
}
