// The start: the host's part. It builds the game scene in code and plays it on the stand-in for Unity.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Builds the player object at height 1 with a CharacterController, an Animation and a Movement
	/// script, and gives it a bullet prefab; aim is the player's own transform.
	/// </summary>
	public static Movement Hero(float x)
	{
		GameObject hero = new GameObject("Nur HD");
		hero.transform.position = new Vector3(x, 1f, 0f);
		hero.AddComponent<CharacterController>();
		hero.AddComponent<Animation>();
		Movement movement = hero.AddComponent<Movement>();
		movement.speed = 2f;
		movement.gravity = 5f;
		movement.aim = hero.transform;
		GameObject prefab = new GameObject("bullet") { tag = "bullet" };
		// The prefab is inactive, so Engine.Step never updates or collides it and GameObject.Find
		// skips it; only clones made from it take part in play.
		prefab.SetActive(false);
		prefab.AddComponent<Collider>();
		prefab.AddComponent<bullet>();
		// AddComponent returns the Rigidbody it adds, so movement.bullet holds the Rigidbody that
		// sits on the prefab.
		movement.bullet = prefab.AddComponent<Rigidbody>();
		return movement;
	}

	public static score Score()
	{
		// Wires a score script to its text fields, its slider, a hidden death screen, a cube and
		// an afterburner, each on its own new object.
		score score = new GameObject("scoreScript").AddComponent<score>();
		score.scoreOBJ = new GameObject("score").AddComponent<Text>();
		score.finalScor = new GameObject("final score").AddComponent<Text>();
		score.ngamokBar = new GameObject("bar").AddComponent<Slider>();
		score.death = new GameObject("death");
		score.death.SetActive(false);
		score.cube = new GameObject("cube");
		// The chained assignment puts the same Material instance on the cube and in normalMat; the
		// tests compare them by reference.
		score.cube.AddComponent<Renderer>().material = score.normalMat = new Material();
		score.ngamokMat = new Material();
		score.afterburner = new GameObject("afterburner") { tag = "afterburner" };
		// Being a trigger, the afterburner makes the engine send OnTriggerEnter rather than
		// OnCollisionEnter to whatever comes within 1 unit of it once it is active.
		score.afterburner.AddComponent<Collider>().isTrigger = true;
		score.afterburner.SetActive(false);
		return score;
	}

	/// <summary>
	/// The result is dynamic so that ragdoll can be set on either script type; any kind other than
	/// typeof(Enemy) gets an EnemyNico.
	/// </summary>
	public static dynamic Foe(Type kind, string name, float x)
	{
		GameObject foe = new GameObject(name);
		foe.transform.position = new Vector3(x, 0f, 0f);
		foe.AddComponent<CharacterController>();
		foe.AddComponent<Animation>();
		foe.AddComponent<NavMeshAgent>();
		dynamic script = kind == typeof(Enemy) ? foe.AddComponent<Enemy>() : foe.AddComponent<EnemyNico>();
		script.ragdoll = new GameObject("ragdoll");
		return script;
	}

	public static void Main()
	{
		Movement hero = Hero(0f);
		score score = Score();
		foreach (var (kind, x) in new[] { (typeof(Enemy), 10f), (typeof(EnemyNico), -10f) })
		{
			h spawner = new GameObject("spawner").AddComponent<h>();
			// kind.Name names the template "Enemy" or "EnemyNico"; it is built at x 0 and then
			// made inactive, so it never runs or collides itself.
			spawner.spawnObj = Foe(kind, kind.Name, 0f).gameObject;
			spawner.spawnObj.SetActive(false);
			spawner.time = 4;
			spawner.transform.position = new Vector3(x, 0f, 0.79f);
		}
		new GameObject("bus").AddComponent<teloletMove>().transform.position = new Vector3(20f, 0f, 5f);
		randomWords words = new GameObject("words").AddComponent<randomWords>();
		words.textObj = words.gameObject.AddComponent<Text>();
		(words.word1, words.word2, words.word3) = ("Om telolet om!", "Ngamok!", "Awas!");
		// 1200 frames of 1/60 s simulate 20 seconds; frame / 120 % 2 flips every 120 frames, so D
		// is held for the first two seconds, then A for two, and so on.
		for (int frame = 1; frame <= 20 * 60; frame++)
		{
			Input.Release(frame / 120 % 2 == 0 ? KeyCode.A : KeyCode.D);
			// Press runs every frame, so the held key also counts as just pressed in every frame.
			Input.Press(frame / 120 % 2 == 0 ? KeyCode.D : KeyCode.A);
			// Fires on frames 15, 45, 75 and so on, twice a second; F is never released, but
			// Input.down is cleared after each Step, so GetKeyDown sees it only on those frames.
			if (frame % 30 == 15)
				Input.Press(KeyCode.F);
			Engine.Step(1f / 60f);
			if (frame % 60 != 0)
				continue;
			// Inactive templates are left out by activeSelf, so only live foes with an enabled
			// NavMeshAgent are counted.
			int alive = Engine.scene.Count(g => g.activeSelf && g.GetComponent<NavMeshAgent>() is { enabled: true });
			// Find gives null once the bus is destroyed, and "gone" is printed then.
			Console.WriteLine($"{frame / 60,2} s  Nur HD x {hero.transform.position.x:0.00}  score \"{score.scoreOBJ.text}\"  bar {score.ngamokBar.value:0.00}  enemies {alive}  word \"{words.textObj.text}\"  bus {GameObject.Find("bus")?.transform.position.x.ToString("0.0") ?? "gone"}  death screen {(score.death.activeSelf ? "on, final score " + score.finalScor.text : "off")}");
		}
	}
}
