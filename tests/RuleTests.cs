/*
 * Pins down rules the gameplay tests rely on. MessageBus and Updater must cope with removal during
 * a call, and Elvin's state changes wait for the frame's end. Single level rules cover enemies,
 * jellyfish, percentage, wins and records. Each LevelRuleTests case starts from Play and drives
 * one collision, trigger or save.
 */
using System.Collections.Generic;
using Cyvizo.Util.Messagin;
using Scripts.Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using elvin.characters.elvin;

public class RuleTests : Host {
	/// <summary>
	/// Counts its UpdateMe calls and runs onUpdate, which a test sets to unsubscribe during its own
	/// update.
	/// </summary>
	class Counter : Updatable {
		public int updates;
		public System.Action onUpdate = () => {};
		public void UpdateMe () { updates++; onUpdate(); }
	}

	[Fact]
	public void MessageBusHandlerMayUnsubscribeWhileNotified () {
		List<string> calls = new List<string>();
		System.Action<object> first = null;
		first = data => { calls.Add("first"); MessageBus.Instance.UnSubscribe<PlayerDead>(first); };
		MessageBus.Instance.Subscribe<PlayerDead>(first);
		MessageBus.Instance.Subscribe<PlayerDead>(data => calls.Add("second"));
		MessageBus.Instance.Notify<PlayerDead>(null);
		MessageBus.Instance.Notify<PlayerDead>(null);
		MessageBus.Instance.Notify<PlayerWinLevel>(null);
		// first removes itself while being notified, yet second still runs in that round. The
		// second Notify reaches only second, and a PlayerWinLevel reaches neither.
		Assert.Equal(new[] { "first", "second", "second" }, calls);
	}

	[Fact]
	public void UpdaterRemovesAfterTheRound () {
		Updater updater = new Updater();
		Counter a = new Counter(), b = new Counter();
		a.onUpdate = () => updater.UnSubscribe(a);
		updater.Subscribe(a);
		updater.Subscribe(b);
		updater.Update();
		updater.Update();
		// a unsubscribes during the first Update and is skipped from the second on, while b runs
		// both times. Removal outside an update takes effect at once.
		Assert.Equal(1, a.updates);
		Assert.Equal(2, b.updates);
		updater.UnSubscribe(b);
		updater.Update();
		Assert.Equal(2, b.updates);
	}
}

public class LevelRuleTests : Host {
	[Fact]
	public void ElvinSwitchesStateAtTheEndOfTheFrameAndStaysDead () {
		Elvin elvin = Play();
		elvin.ChangeState(elvin.jump);
		// ChangeState only takes effect at the next frame's end. Once dead is requested, a later
		// run request in the same frame still leaves dead.
		Assert.Same(elvin.run, elvin.currentState);
		Engine.Frame();
		Assert.Same(elvin.jump, elvin.currentState);
		elvin.ChangeState(elvin.dead);
		elvin.ChangeState(elvin.run);
		Engine.Frame();
		Assert.Same(elvin.dead, elvin.currentState);
	}

	[Fact]
	public void EnemyColliderGivesAJumpOncePastItsDeadPosition () {
		Elvin elvin = Play();
		Crab crab = Npc<Crab>("Crab", elvin.transform.position.x - 1);
		Scenes.Add<EnemyCollider>("Collider", crab).maxDeadPosition = crab.transform;
		Engine.Frame();
		Obj("Collider").SendMessage("OnCollisionEnter2D", new Collision2D(elvin.feetCollider, Vector2.zero));
		Engine.Frame();
		Assert.Same(elvin.enemyJump, elvin.currentState);
	}

	[Fact]
	public void EnemyDeadthColliderKillsOnlyBelowItsDetectorAndFishOnlyThePlayer () {
		Elvin elvin = Play();
		Fish fish = Npc<Fish>("Fish", 3);
		EnemyDeadthCollider enemy = Npc<EnemyDeadthCollider>("Spikes", 3);
		enemy.upDetector = Scenes.Add<Transform>("Detector", enemy);
		enemy.upDetector.position = new Vector3(3, -1, 0);
		Engine.Frame();
		fish.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Get<BoxCollider2D>("Ground"), Vector2.zero));
		enemy.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(elvin.bodyCollider, Vector2.zero));
		Engine.Frame();
		// The fish touching the ground is destroyed, while the spikes leave Elvin running with
		// their detector at y -1.
		Assert.True(fish == null);
		Assert.Same(elvin.run, elvin.currentState);
		enemy.upDetector.position = new Vector3(3, 1, 0);
		// With the detector raised to y 1 the same body hit kills. The contact point (3, 0.2) that
		// Elvin received places the Hit effect.
		elvin.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject.AddComponent<BoxCollider2D>(), new Vector2(3, 0.2f)));
		enemy.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(elvin.bodyCollider, Vector2.zero));
		Engine.Frame();
		Assert.Same(elvin.dead, elvin.currentState);
		Assert.Equal(new Vector3(3, 0.2f, 0), Obj("Hit(Clone)").transform.position);
	}

	[Fact]
	public void JellyfishKillsWhenNotLandedOn () {
		Elvin elvin = Play();
		Jellyfish jelly = Npc<Jellyfish>("Jellyfish", 1);
		Scenes.Add<JellyCollider>("JellyTop", jelly);
		Engine.Frame();
		Obj("JellyTop").SendMessage("OnCollisionEnter2D", new Collision2D(elvin.feetCollider, Vector2.zero));
		Engine.Frame();
		Assert.Same(elvin.dead, elvin.currentState);
	}

	[Fact]
	public void PercentageIsCappedAt100 () {
		Elvin elvin = Play();
		elvin.transform.position = new Vector3(50, 0, 0);
		Kill(elvin);
		// x 50 gives (int)(50 / 45 * 100) = 111, which is shown capped as 100%.
		Assert.Equal("100%", Get<EndGamePanel>("EndGamePanel").percentage.text);
	}

	[Fact]
	public void OnlyTheFirstWinAddsItsPoints () {
		Play();
		Scenes.Add<LaunchWinEvent>("Win").LaunchEvent();
		Assert.True(Get<Animator>("EndGamePanel").GetBool("InWin"));
		SceneManager.LoadScene("Level000");
		Engine.Frame();
		Scenes.Add<LaunchWinEvent>("Win").LaunchEvent();
		// The second win after the reload adds nothing, leaving 10000.
		Assert.Equal(10000, new SoomlaScoreManager(1).GetMainScore());
	}

	[Fact]
	public void NoRecordMarkNorNewBestOnceTheWorldIsCompleted () {
		Elvin elvin = Play();
		PlayerPrefs.SetFloat(IdBuilder.Build("RecordLevel0"), -1);
		new SoomlaScoreManager(1).CompleteWorld();
		Kill(elvin);
		Assert.True(Get<Animator>("EndGamePanel").GetBool("InLoose"));
		// With the world completed, death keeps the record at -1 and the reload places no
		// RecordMark.
		Assert.Equal(-1, PlayerPrefs.GetFloat(IdBuilder.Build("RecordLevel0")));
		SceneManager.LoadScene("Level000");
		Engine.Frame();
		Assert.DoesNotContain(Engine.Objects, o => o.name == "RecordMark(Clone)");
	}
}
