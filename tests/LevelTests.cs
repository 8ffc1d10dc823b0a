/*
 * Plays Level000 and Level001 through Host's helpers and checks tutorial, touch input, running,
 * jumping, enemies, hazards, mounts, winning, losing and the end panel. Each test starts with Play
 * or Boot. It raises triggers and collisions by SendMessage and holds a touch by leaving
 * Input.touchCount set across Engine frames. It then reads back Elvin's state, physics values,
 * animator flags, counted sound clips, MessageBus data, saved scores and the lists kept by the
 * analytics, share and Play Games classes.
 */
using System.Collections.Generic;
using System.IO;
using GameAnalyticsSDK;
using GooglePlayGames;
using Scripts.Game;
using Soomla.Levelup;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using elvin.characters.elvin;

public class LevelTests : Host {
	[Fact]
	public void J9_LevelStart () {
		Boot("Level000");
		// Before OK is clicked, the level waits paused: timeScale 0, tutorial shown, touch control
		// off.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("Tutorial").activeInHierarchy);
		Assert.False(Obj("TouchControl").activeSelf);
		Click("OKButton");
		Engine.Frame();
		// GameObject.Find only returns active objects, so this holds whether the tutorial was
		// destroyed or merely deactivated.
		Assert.Null(GameObject.Find("Tutorial"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("TouchControl").activeSelf);
		AudioSource music = Get<AudioSource>("GameMusic");
		Assert.Equal("music0", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal(new[] { "Start:Level0" }, GameAnalytics.events);
		// The touch is held from one frame to the next. The first frame reports both touch and
		// Tap, the second only touch, so Tap marks just the frame a touch begins.
		Input.touchCount = 1;
		Engine.Frame();
		Assert.True(TouchControl.touch && TouchControl.Tap);
		Engine.Frame();
		Assert.True(TouchControl.touch && !TouchControl.Tap);

		// With one stored attempt and a saved record of 12, the reloaded level must start unpaused
		// with touch control on and put a RecordMark at x 12, y 1, z -1.
		new SoomlaScoreManager(1).IncAndSaveAttempts();
		PlayerPrefs.SetFloat(IdBuilder.Build("RecordLevel0"), 12);
		SceneManager.LoadScene("Level000");
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("TouchControl").activeSelf);
		Assert.Equal(new Vector3(12, 1, -1), Obj("RecordMark(Clone)").transform.position);

		// This handler clears GameManager.okButton on every later load, so Level001 is checked
		// starting at timeScale 1 with no OK button to press.
		SceneManager.sceneLoaded += (scene, mode) => Get<GameManager>("GameManager").okButton = null;
		SceneManager.LoadScene("Level001");
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("TouchControl").activeSelf);
	}

	[Fact]
	public void J10_ElvinRunsAndJumps () {
		Elvin elvin = Play();
		Rigidbody2D rb = elvin.GetComponent<Rigidbody2D>();
		Transform camera = Obj("Main Camera").transform, background = Obj("Background").transform;
		float x = elvin.transform.position.x, scrolled = background.position.x;
		// After ten frames Elvin has moved 0.4 and the camera sits 0.5 ahead of him. The
		// background has moved 0.2, half of Elvin's distance.
		Engine.Frames(10);
		Assert.Equal(x + 0.4f, elvin.transform.position.x, 3);
		Assert.Equal(elvin.transform.position.x + 0.5f, camera.position.x, 3);
		Assert.Equal(scrolled + 0.2f, background.position.x, 3);

		// Three frames of held touch switch to jump and play its sound. Sixteen more frames give
		// fallingDown with y above 0.6.
		Input.touchCount = 1;
		Engine.Frames(3);
		Assert.Same(elvin.jump, elvin.currentState);
		Assert.True(elvin.jumpSource.isPlaying);
		Engine.Frames(16);
		Assert.Same(elvin.fallingDown, elvin.currentState);
		Assert.True(elvin.transform.position.y > 0.6f);
		Input.touchCount = 0;
		// A velocity of (5, -5) comes back as (2, -1.5) one frame later: horizontal speed is held
		// at 2 and falling speed limited to 1.5.
		rb.velocity = new Vector2(5, -5);
		Engine.Frame();
		Assert.Equal(new Vector2(2, -1.5f), rb.velocity);
		Land(elvin);
		Engine.Frames(2);
		Assert.Same(elvin.run, elvin.currentState);

		// Once a cinematic trigger has fired, a held touch no longer starts a jump.
		Scenes.Add<LaunchCinematiEvent>("Cinematic").gameObject.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Input.touchCount = 1;
		Engine.Frames(3);
		Assert.Same(elvin.run, elvin.currentState);

		// Running at 1.9 instead of 2 for 40 frames ends in the dead state.
		rb.velocity = new Vector2(1.9f, 0);
		Engine.Frames(40);
		Assert.Same(elvin.dead, elvin.currentState);
		// timeScale goes back to 1 so the two frames move Elvin at speed 2. The camera and
		// background must still stay where they were at death.
		Time.timeScale = 1;
		x = camera.position.x;
		scrolled = background.position.x;
		rb.velocity = new Vector2(2, 0);
		Engine.Frames(2);
		Assert.Equal(x, camera.position.x);
		Assert.Equal(scrolled, background.position.x);
	}

	[Fact]
	public void J11_EnemiesUnderfoot () {
		Elvin elvin = Play();
		List<object> stepped = Heard<EnemyStepped>();
		GameObject enemy = Obj("Enemy");
		// A contact on the feet collider counts as landing on the enemy. Elvin bounces in
		// enemyJump, the enemy is KO, ghostKO plays once and exactly one EnemyStepped is sent.
		enemy.SendMessage("OnCollisionEnter2D", new Collision2D(elvin.feetCollider, Vector2.zero));
		Engine.Frame();
		Assert.Same(elvin.enemyJump, elvin.currentState);
		Assert.True(enemy.GetComponentInChildren<Animator>().GetBool("KO"));
		Assert.Equal(1, Played("ghostKO"));
		Assert.Single(stepped);

		SleepElf elf = Scenes.Add<Animator>("SleepElf").gameObject.AddComponent<SleepElf>();
		// The clip is named so that Played can count it on SoundFX.
		elf.koClip = new AudioClip { name = "elfKO" };
		Animator bell = Scenes.Add<Animator>("Bell");
		Scenes.Add<BellActivator>("BellActivator", bell);
		Engine.Frame();
		elf.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(elvin.feetCollider, Vector2.zero));
		Obj("BellActivator").SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Assert.True(elf.GetComponent<Animator>().GetBool("KO"));
		Assert.Equal(1, Played("elfKO"));
		Assert.True(bell.GetBool("Activated"));

		// The crab stands 1 ahead of Elvin and his body collider hits its Front collider, which
		// kills. EnemyColliderGivesAJumpOncePastItsDeadPosition puts the crab 1 behind and uses
		// the feet, which gives a jump.
		Crab crab = Npc<Crab>("Crab", elvin.transform.position.x + 1);
		Scenes.Add<EnemyCollider>("Front", crab).maxDeadPosition = crab.transform;
		Engine.Frame();
		Obj("Front").SendMessage("OnCollisionEnter2D", new Collision2D(elvin.bodyCollider, Vector2.zero));
		Engine.Frame();
		Assert.Same(elvin.dead, elvin.currentState);
	}

	[Fact]
	public void J12_DeadlyThings () {
		Elvin elvin = Play();
		GameObject water = Obj("Water");
		List<object> dead = Heard<PlayerDead>();
		water.GetComponent<DeathCollider>().enable = false;
		water.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Engine.Frame();
		Assert.Same(elvin.run, elvin.currentState);

		Obj("WaterDrop").SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		water.GetComponent<DeathCollider>().enable = true;
		// Both sides of the contact are delivered: Elvin hears the water's collider and the water
		// hears Elvin's body collider.
		elvin.gameObject.SendMessage("OnTriggerEnter2D", water.GetComponent<BoxCollider2D>());
		water.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Engine.Frame();
		Assert.Same(elvin.dead, elvin.currentState);
		// A water death moves the sprite to the Water sorting layer, plays chof and elvinDead once
		// each and spawns Splash and WaterDropLose, with the drop picked up above, but no Hit. It
		// also freezes X and rotation.
		Assert.Equal("Water", elvin.GetComponentInChildren<SpriteRenderer>().sortingLayerName);
		Assert.Equal(1, Played("chof"));
		Assert.Equal(1, Played("elvinDead"));
		Assert.Contains(Engine.Objects, o => o.name == "Splash(Clone)");
		Assert.Contains(Engine.Objects, o => o.name == "WaterDropLose(Clone)");
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Hit(Clone)");
		Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, elvin.GetComponent<Rigidbody2D>().constraints);
		Assert.True(elvin.GetComponentInChildren<Animator>().GetBool("Dead"));
		// PlayerDead is still absent 37 frames after the death and sent exactly once by frame 40.
		Engine.Frames(36);
		Assert.Empty(dead);
		Engine.Frames(3);
		Assert.Single(dead);
	}

	[Fact]
	public void J13_Mounts () {
		Elvin elvin = Play();
		Rigidbody2D rb = elvin.GetComponent<Rigidbody2D>();
		Animator anim = elvin.GetComponentInChildren<Animator>();
		Land(elvin, 1);
		Cow cow = Scenes.Add<Cow>("Cow");
		// Touching the cow gives cowMounted, deactivates the cow, sets OnCow, plays mooohSound
		// once, spawns a Puff and halves gravityScale to 0.5. Landing later restores run, OnCow
		// false and gravityScale 1.
		cow.gameObject.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Engine.Frame();
		Assert.Same(elvin.cowMounted, elvin.currentState);
		Assert.False(cow.gameObject.activeSelf);
		Assert.True(anim.GetBool("OnCow"));
		Assert.Equal(1, Played("mooohSound"));
		Assert.Equal(0.5f, rb.gravityScale);
		Assert.Contains(Engine.Objects, o => o.name == "Puff(Clone)");
		Input.touchCount = 1;
		// Twenty frames of held touch give a vertical speed of 2 and keep the cow sound playing.
		// The sound stops two frames after release.
		Engine.Frames(20);
		Assert.Equal(2, rb.velocity.y);
		Assert.True(elvin.cowSource.isPlaying);
		Input.touchCount = 0;
		Engine.Frames(2);
		Assert.False(elvin.cowSource.isPlaying);
		Land(elvin);
		Engine.Frames(2);
		Assert.Same(elvin.run, elvin.currentState);
		Assert.False(anim.GetBool("OnCow"));
		Assert.Equal(1, rb.gravityScale);

		Land(elvin, 1);
		Penguin penguin = Scenes.Add<Penguin>("Penguin");
		penguin.gameObject.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Engine.Frame();
		DeathCollider water = Get<DeathCollider>("Water");
		Assert.Same(elvin.penguinMounted, elvin.currentState);
		// A destroyed Unity object compares equal to null, so this checks the penguin is gone.
		// While Elvin rides it, the water is neither deadly nor a trigger.
		Assert.True(penguin == null);
		Assert.False(water.enable || water.GetComponent<BoxCollider2D>().isTrigger);
		Assert.True(anim.GetBool("OnPenguin"));
		elvin.transform.position = new Vector3(60, -0.3f, 0);
		Engine.Frame();
		Assert.True(anim.GetBool("PenguinSwim"));
		Input.touchCount = 1;
		Engine.Frames(2);
		Assert.Equal(2, rb.velocity.y);
		Assert.Equal(1, Played("penguinTap"));
		Input.touchCount = 0;
		// Moving to (20, 0) for two frames ends the ride: state run, with the water deadly and a
		// trigger again.
		elvin.transform.position = new Vector3(20, 0, 0);
		Engine.Frames(2);
		Assert.Same(elvin.run, elvin.currentState);
		Assert.True(water.enable && water.GetComponent<BoxCollider2D>().isTrigger);

		Jellyfish jelly = Npc<Jellyfish>("Jellyfish", elvin.transform.position.x);
		Scenes.Add<JellyCollider>("JellyTop", jelly);
		Engine.Frame();
		// Elvin is falling at -1 when his feet meet the jelly's top and is then landed at y 1,
		// which gives onJellyFish with mass 0.1. JellyfishKillsWhenNotLandedOn skips this setup
		// and dies. Jumping off restores mass 1.
		rb.velocity = new Vector2(2, -1);
		Obj("JellyTop").SendMessage("OnCollisionEnter2D", new Collision2D(elvin.feetCollider, Vector2.zero));
		Land(elvin, 1);
		Engine.Frame();
		Assert.Same(elvin.onJellyFish, elvin.currentState);
		Assert.Equal(0.1f, rb.mass);
		Input.touchCount = 1;
		Engine.Frames(3);
		Assert.Same(elvin.jump, elvin.currentState);
		Assert.Equal(1, rb.mass);
		Input.touchCount = 0;

		Land(elvin);
		Engine.Frames(5);
		Bat bat = Scenes.Add<Bat>("Bat");
		bat.transform.position = new Vector3(elvin.transform.position.x + 1, 1, 0);
		bat.gameObject.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		// Right after the trigger, the newest object in Engine.Objects sits at the bat's position.
		// Ten frames later Elvin is batMounted and the bat is destroyed.
		Assert.Equal(bat.transform.position, Engine.Objects[Engine.Objects.Count - 1].transform.position);
		Engine.Frames(10);
		Assert.Same(elvin.batMounted, elvin.currentState);
		Assert.True(bat == null);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J15_Winning () {
		Elvin elvin = Play();
		Obj("WaterDrop").SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Engine.Frames(10);
		Obj("Elfrod").SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		SoomlaScoreManager score = new SoomlaScoreManager(1);
		Assert.False(Obj("TouchControl").activeSelf);
		// A win with the drop scores 13000, while OnlyTheFirstWinAddsItsPoints gets 10000 for a
		// win without it. The same 13000 goes to the leaderboard, Level2's gate opens and play
		// pauses at timeScale 0.
		Assert.Equal(13000, score.GetMainScore());
		Assert.True(score.IsWaterDropAchieved());
		Assert.True(SoomlaLevelUp.GetWorld("Level2").Gate.IsOpen());
		Assert.True(Get<Animator>("EndGamePanel").GetBool("InWinDrop"));
		Assert.Equal("100%", Get<EndGamePanel>("EndGamePanel").percentage.text);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Complete:Level0", GameAnalytics.events);
		Assert.Equal(13000, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(100, PlayGamesPlatform.Instance.progress["YOUR_ACHIEVEMENT_ID_LEVEL_1"]);
		Click("shareBig");
		Engine.Frame();
		Assert.Equal("I've collected the water drop of Goomswood in Elvin\n Get it! http://elvin.cyvizo.com", NativeShare.shared[0]);

		PlayerWinGameTrigger trigger = Get<PlayerWinGameTrigger>("WinTrigger");
		trigger.gameObject.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		// Elfrod needs a BoxCollider2D before it can be passed in. Each body entering the win
		// trigger gets Desappear set on its own animator.
		trigger.gameObject.SendMessage("OnTriggerEnter2D", Obj("Elfrod").AddComponent<BoxCollider2D>());
		Assert.True(elvin.GetComponentInChildren<Animator>().GetBool("Desappear"));
		Assert.True(Obj("Elfrod").GetComponentInChildren<Animator>().GetBool("Desappear"));
	}

	[Fact]
	public void J16_Losing () {
		Elvin elvin = Play();
		// The enemy's trigger counts as one stepped enemy, shown as animals 1 with main score 1.
		// The drop picked up next is not kept after death.
		Obj("Enemy").SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Obj("WaterDrop").SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Engine.Frames(20);
		Kill(elvin);
		float x = elvin.transform.position.x;
		EndGamePanel end = Get<EndGamePanel>("EndGamePanel");
		SoomlaScoreManager score = new SoomlaScoreManager(1);
		Assert.True(end.GetComponent<Animator>().GetBool("InLoose"));
		Assert.Equal("1", end.attempts.text);
		Assert.Equal("1", end.animals.text);
		// The percentage is (int)(x / 45 * 100) of Elvin's x at death, e.g. x 9 gives 20 and the
		// text 20%. The same x is saved as the level record.
		Assert.Equal((int)(x / 45 * 100) + "%", end.percentage.text);
		Assert.Equal(1, score.GetAttempts());
		Assert.Equal(1, score.GetMainScore());
		Assert.Equal(1, score.GetEnemiesStepped());
		Assert.Equal((int)(x / 45 * 100), score.GetPercentage());
		Assert.True(score.GetTimePlayed() > 0);
		Assert.False(score.IsWaterDropAchieved());
		Assert.Equal(1, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(x, PlayerPrefs.GetFloat(IdBuilder.Build("RecordLevel0")));

		SceneManager.LoadScene("Level000");
		// The stored attempt lets the reload start without the tutorial. Sixty frames before dying
		// carry Elvin past the record of the 20-frame run, so the panel shows InBest with
		// fanfarriaBest and attempts reach 2.
		Engine.Frames(60);
		Kill(Get<Elvin>("Elvin"));
		end = Get<EndGamePanel>("EndGamePanel");
		Assert.True(end.GetComponent<Animator>().GetBool("InBest"));
		Assert.Equal("fanfarriaBest", end.source.played[0].name);
		Assert.Equal(2, score.GetAttempts());
	}

	[Fact]
	public void J17_EndPanelButtons () {
		Elvin elvin = Play();
		Kill(elvin);
		Click("shareBig");
		Engine.Frame();
		string path = Application.persistentDataPath + "/MyImage.jpg";
		// After a loss, shareBig shares the general text plus the path of MyImage.jpg. That file
		// must exist and start with the two checked bytes.
		Assert.Equal(new[] { "I'm playing Elvin and it's great fun. Goomswood is amazing!\n Get it! http://elvin.cyvizo.com", path }, NativeShare.shared);
		Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(path)[0..2]);
		Assert.Contains("SharingEvent", GameAnalytics.events);
		Click("ShareAllWorlds");
		Engine.Frame();
		Assert.StartsWith("We've finally cleared all the available worlds!", NativeShare.shared[2]);

		Click("restartBig");
		// Each button switches the scene at once, without a frame in between. The old Elvin is
		// already destroyed right after the restart.
		Assert.Equal("Level000", Scene);
		Assert.True(elvin == null);
		Engine.Frame();
		Click("nextSmall");
		Assert.Equal("Level001", Scene);
		Engine.Frame();
		Click("close");
		Assert.Equal("Main", Scene);
		Assert.Equal(4, Played("clickSound"));
	}

	[Fact]
	public void J18_WaterDrop () {
		Elvin elvin = Play();
		GameObject drop = Obj("WaterDrop");
		List<object> heard = Heard<WaterDropAchieved>();
		drop.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		drop.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Assert.Single(heard);
		Assert.Equal(1, Played("waterDrop"));
		Assert.True(drop.GetComponent<Animator>().GetBool("PickDrop"));
		Assert.True(elvin.GetComponentInChildren<Animator>().GetBool("DropAchieved"));
		Engine.Frames(54);
		// The picked-up drop survives 54 frames and is destroyed within the next 3.
		Assert.True(drop != null);
		Engine.Frames(3);
		Assert.True(drop == null);
		// Winning after the pickup keeps the drop, so the reloaded level starts with WaterDrop
		// inactive.
		Scenes.Add<LaunchWinEvent>("Win").LaunchEvent();
		SceneManager.LoadScene("Level000");
		Engine.Frame();
		Assert.False(Obj("WaterDrop").activeSelf);
	}
}
