using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	public JobTests() => Engine.Reset();

	static void Play(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60f); i++)
			Engine.Step(1f / 60f);
	}

	static Movement Hero(float x = 0f)
	{
		GameObject hero = new GameObject("Nur HD");
		hero.transform.position = new Vector3(x, 1f, 0f);
		hero.AddComponent<CharacterController>();
		hero.AddComponent<Animation>();
		Movement movement = hero.AddComponent<Movement>();
		movement.speed = 2f;
		movement.gravity = 5f;
		GameObject prefab = new GameObject("bullet") { tag = "bullet" };
		prefab.SetActive(false);
		prefab.AddComponent<Collider>();
		prefab.AddComponent<bullet>();
		movement.bullet = prefab.AddComponent<Rigidbody>();
		movement.aim = new GameObject("aim").transform;
		return movement;
	}

	static score Score()
	{
		score score = new GameObject("scoreScript").AddComponent<score>();
		score.scoreOBJ = new GameObject("score").AddComponent<Text>();
		score.finalScor = new GameObject("final score").AddComponent<Text>();
		score.ngamokBar = new GameObject("bar").AddComponent<Slider>();
		score.death = new GameObject("death");
		score.death.SetActive(false);
		score.cube = new GameObject("cube");
		score.cube.AddComponent<Renderer>().material = score.normalMat = new Material();
		score.ngamokMat = new Material();
		score.afterburner = new GameObject("afterburner") { tag = "afterburner" };
		score.afterburner.AddComponent<Collider>().isTrigger = true;
		score.afterburner.SetActive(false);
		return score;
	}

	static dynamic Foe(Type kind, string name, float x)
	{
		GameObject foe = new GameObject(name);
		foe.transform.position = new Vector3(x, 0f, 0f);
		foe.AddComponent<CharacterController>();
		foe.AddComponent<Animation>();
		foe.AddComponent<NavMeshAgent>();
		dynamic script = kind == typeof(Enemy) ? foe.AddComponent<Enemy>() : foe.AddComponent<EnemyNico>();
		script.ragdoll = new GameObject(name + " ragdoll");
		return script;
	}

	[Fact]
	public void KeysWalkAndTurnNurHD()
	{
		Movement hero = Hero();
		Input.Press(KeyCode.D);
		Play(1f);
		Vector3 position = hero.transform.position;
		Assert.Equal(2f, position.x, 2);
		Assert.True(position.y == 0f && position.z == 0.79f && hero.GetComponent<Animation>().IsPlaying("walk"));
		Assert.True((hero.transform.rotation * Vector3.forward).x > 0.99f);
		Input.Release(KeyCode.D);
		Input.Press(KeyCode.A);
		Play(0.5f);
		Assert.Equal(1f, hero.transform.position.x, 2);
		Assert.True((hero.transform.rotation * Vector3.forward).x < -0.99f);
		Input.Release(KeyCode.A);
		Play(0.1f);
		Assert.True(hero.GetComponent<Animation>().IsPlaying("idle"));
	}

	[Fact]
	public void WalkButtonsHoldMovement()
	{
		Movement hero = Hero();
		InputMovement left = new GameObject("left").AddComponent<InputMovement>();
		InputMovement right = new GameObject("right").AddComponent<InputMovement>();
		right.right = true;
		left.pressed(null);
		Play(0.1f);
		Assert.True(hero.moveLeft && !hero.moveRight);
		left.notpressed(null);
		right.pressed(null);
		Play(0.1f);
		Assert.True(!hero.moveLeft && hero.moveRight);
	}

	[Fact]
	public void KeyAndButtonShootAtAim()
	{
		Movement hero = Hero();
		hero.aim.position = new Vector3(3f, 1f, 0.79f);
		Input.Press(KeyCode.F);
		Play(1f / 60f);
		GameObject shot = GameObject.Find("bullet(Clone)");
		Assert.Equal(3f, shot.transform.position.x);
		shot.name = "by key";
		new GameObject("shoot button").AddComponent<inputSHot>().onShot();
		Assert.NotNull(GameObject.Find("bullet(Clone)"));
	}

	[Fact]
	public void BulletFliesForwardAndIsGone()
	{
		Movement hero = Hero();
		hero.aim.rotation = Quaternion.Euler(0f, 90f, 0f);
		hero.shot();
		Play(0.4f);
		Vector3 position = GameObject.Find("bullet(Clone)").transform.position;
		Assert.True(position.x > 0.5f);
		Assert.Equal(0.79f, position.z, 3);
		Play(0.15f);
		Assert.Null(GameObject.Find("bullet(Clone)"));
	}

	[Theory]
	[InlineData(typeof(Enemy))]
	[InlineData(typeof(EnemyNico))]
	public void EnemyThatReachesNurHDEndsTheGame(Type kind)
	{
		new GameObject("Nur HD");
		score score = Score();
		GameObject foe = Foe(kind, "foe", 5f).gameObject;
		Play(1f);
		Assert.Equal(1.5f, foe.transform.position.x, 2);
		Assert.Equal(3f, foe.GetComponent<Animation>()["walk"].speed);
		Assert.False(score.death.activeSelf);
		Play(0.5f);
		Assert.True(score.death.activeSelf && Time.timeScale == 0f);
	}

	[Theory]
	[InlineData(typeof(Enemy), 1)]
	[InlineData(typeof(EnemyNico), 3)]
	public void BulletOrAfterburnerKillsEnemy(Type kind, int points)
	{
		Movement hero = Hero(-50f);
		score score = Score();
		dynamic shot = Foe(kind, "shot", 0f), burnt = Foe(kind, "burnt", 20f);
		score.afterburner.SetActive(true);
		score.afterburner.transform.position = new Vector3(20f, 0f, 0f);
		hero.aim.position = new Vector3(0.5f, 0f, 0f);
		hero.shot();
		Play(0.1f);
		GameObject body = shot.gameObject;
		Assert.True(burnt.dead && shot.ragdoll.activeSelf && !body.GetComponent<NavMeshAgent>().enabled);
		Assert.Null(body.GetComponent<CharacterController>());
		Assert.Equal(2 * points, score.r);
		Assert.Equal(0.02f, score.ngamokBar.value, 4);
		Play(4.8f);
		Assert.NotNull(GameObject.Find("shot"));
		Play(0.2f);
		Assert.Null(GameObject.Find("shot"));
	}

	[Fact]
	public void ScoreShowsKillsAndFinalScore()
	{
		Movement hero = Hero(-50f);
		score score = Score();
		Foe(typeof(Enemy), "shot", 0f);
		hero.aim.position = new Vector3(0.5f, 0f, 0f);
		hero.shot();
		Play(0.1f);
		Assert.Equal("1", score.scoreOBJ.text);
		Foe(typeof(Enemy), "chaser", -48f);
		Play(0.5f);
		Assert.True(score.death.activeSelf);
		Assert.Equal("1", score.finalScor.text);
	}

	[Fact]
	public void FullBarRunsNgamokModeForTenSeconds()
	{
		Hero(-50f);
		score score = Score();
		score.ngamokBar.value = 1f;
		score.afterburner.transform.position = new Vector3(20f, 0f, 0f);
		Foe(typeof(Enemy), "burnt", 20f);
		Foe(typeof(EnemyNico), "burnt too", 20f);
		Play(0.1f);
		Assert.True(score.isNgamok && score.afterburner.activeSelf && score.r == 4);
		Assert.Same(score.ngamokMat, score.cube.GetComponent<Renderer>().material);
		Assert.Equal(0.99f, score.ngamokBar.value, 3);
		Play(9.8f);
		Assert.True(score.isNgamok);
		Play(0.3f);
		Assert.False(score.isNgamok || score.afterburner.activeSelf);
		Assert.Same(score.normalMat, score.cube.GetComponent<Renderer>().material);
	}

	[Fact]
	public void SpawnerClonesEveryTimeSeconds()
	{
		GameObject prefab = new GameObject("enemy");
		prefab.SetActive(false);
		h spawner = new GameObject("spawner").AddComponent<h>();
		spawner.spawnObj = prefab;
		spawner.time = 2;
		Play(1.9f);
		Assert.Null(GameObject.Find("enemy(Clone)"));
		Play(2.2f);
		Assert.Equal(2, Engine.scene.Count(g => g.name == "enemy(Clone)"));
	}

	[Fact]
	public void RandomWordShowsEveryFourSeconds()
	{
		randomWords words = new GameObject("words").AddComponent<randomWords>();
		words.textObj = new GameObject("text").AddComponent<Text>();
		for (int i = 1; i <= 20; i++)
			typeof(randomWords).GetField("word" + i).SetValue(words, "word " + i);
		Play(3.9f);
		Assert.Null(words.textObj.text);
		Play(0.2f);
		Assert.InRange(words.value, 1, 20);
		Assert.Equal("word " + words.value, words.textObj.text);
	}

	[Fact]
	public void BusDrivesLeftAndIsGone()
	{
		GameObject bus = new GameObject("bus");
		bus.AddComponent<teloletMove>();
		Play(1f);
		Assert.Equal(-10f, bus.transform.position.x, 3);
		Play(8.9f);
		Assert.NotNull(GameObject.Find("bus"));
		Play(0.2f);
		Assert.Null(GameObject.Find("bus"));
	}

	[Fact]
	public void LoadingFillsBarThenLoadsLevel()
	{
		Loading loading = new GameObject("loading").AddComponent<Loading>();
		loading.levelName = "Game";
		loading.loadBar = new GameObject("bar").AddComponent<Image>();
		Play(0.5f);
		Assert.Equal(0.5f, loading.loadBar.fillAmount, 3);
		Assert.Null(Application.loadedLevelName);
		Play(0.6f);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsDoTheirJobs()
	{
		changeMenu menu = new GameObject("menu").AddComponent<changeMenu>();
		menu.toHide = new GameObject("main");
		menu.toShow = new GameObject("credits");
		menu.toShow.SetActive(false);
		menu.OnClick();
		Assert.True(!menu.toHide.activeSelf && menu.toShow.activeSelf);
		LoadLevel load = menu.gameObject.AddComponent<LoadLevel>();
		load.level = "Level1";
		Time.timeScale = 0f;
		load.OnLoad();
		Assert.True(Time.timeScale == 1f && Application.loadedLevelName == "Level1");
		OpenURL link = menu.gameObject.AddComponent<OpenURL>();
		link.url = "https://example.org";
		link.Open();
		Assert.Equal("https://example.org", Application.openedURL);
		menu.gameObject.AddComponent<Quit>().onQuit();
		Assert.True(Application.quitRequested);
	}
}
