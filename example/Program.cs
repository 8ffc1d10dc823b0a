/*
 * Plays one scripted run from the splash screen into Goomswood and prints what the game does. Main
 * waits out the splash, dismisses the tutorial, then mixes Play, which advances frames and stands
 * in for gravity and the ground, with Reach, which walks Elvin to a named object and sends it a
 * contact message. Both helpers use the static elvin field, so it must be found before either
 * runs.
 */
using System;
using Scripts.Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using elvin.characters.elvin;

// Loads the first scene and plays the first level with a short scripted player: the host reports touches
// and contacts, and brings Elvin down after a jump, as the touch screen and the physics engine would.
public static class Program {
	static Elvin elvin;
	static string state;

	public static void Main () {
		Scenes.Register();
		SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("scene loaded: " + scene.name);
		SceneManager.LoadScene("Splash");
		// Gives the splash up to 200 frames, 4 s of game time at time scale 1, to reach the Intro
		// scene.
		for (int i = 0; i < 200 && SceneManager.GetActiveScene().name != "Intro"; i++) Engine.Frame();
		GameObject.Find("IntroController").GetComponent<IntroController>().LoadGoomswood();

		elvin = GameObject.Find("Elvin").GetComponent<Elvin>();
		Engine.Frame();
		Console.WriteLine("tutorial shown: " + (GameObject.Find("Tutorial") != null) + ", time scale " + Time.timeScale);
		GameObject.Find("OKButton").GetComponent<Button>().onClick.Invoke();
		Console.WriteLine("OK pressed: time scale " + Time.timeScale);

		Play(25);
		Console.WriteLine("touch");
		Input.touchCount = 1;
		Play(10);
		Input.touchCount = 0;
		Reach("Enemy", "OnCollisionEnter2D", new Collision2D(elvin.bodyCollider, elvin.transform.position));
		Reach("WaterDrop", "OnTriggerEnter2D", elvin.bodyCollider);
		Reach("Elfrod", "OnTriggerEnter2D", elvin.bodyCollider);
		Play(1);

		Animator panel = GameObject.Find("EndGamePanel").GetComponent<Animator>();
		foreach (string trigger in new[] { "InWin", "InWinDrop", "InBest", "InLoose" })
			if (panel.GetBool(trigger)) Console.WriteLine("end panel: " + trigger);
		EndGamePanel end = panel.GetComponent<EndGamePanel>();
		Console.WriteLine("  attempts " + end.attempts.text + ", animals " + end.animals.text + ", percentage " + end.percentage.text);
		Console.WriteLine("main score: " + new SoomlaScoreManager(1).GetMainScore());
	}

	static void Reach (string name, string message, object contact) {
		// Single frames play until Elvin is within half a unit of the target's x, which relies on
		// him moving right toward it.
		GameObject other = GameObject.Find(name);
		while (elvin.transform.position.x < other.transform.position.x - 0.5f) Play(1);
		Console.WriteLine("Elvin meets " + name + " at x " + elvin.transform.position.x);
		other.SendMessage(message, contact);
	}

	static void Play (int frames) {
		for (int i = 0; i < frames; i++) {
			Engine.Frame();
			Rigidbody2D rb = elvin.GetComponent<Rigidbody2D>();
			Vector3 p = elvin.transform.position;
			// When Elvin is not rising and is either grounded or below y 0, he is set on y 0 with
			// no vertical speed. When he is above 0 otherwise, his vertical speed drops by 9.8 ×
			// gravityScale × deltaTime each frame, which is 0.196 at scale 1.
			if (rb.velocity.y <= 0 && (elvin.Grounded || p.y < 0)) {
				elvin.transform.position = new Vector3(p.x, 0, p.z);
				rb.velocity = new Vector2(rb.velocity.x, 0);
			} else if (p.y > 0) {
				rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y - 9.8f * rb.gravityScale * Time.deltaTime);
			}
			if (elvin.currentState.GetType().Name != state) {
				state = elvin.currentState.GetType().Name;
				Console.WriteLine("Elvin: " + state + " at x " + elvin.transform.position.x.ToString("0.00"));
			}
		}
	}
}
