/*
 * Plays the game scripts on the stub engine and checks what they do: each test builds objects with
 * the Example builders or by hand, sets inputs or fields, advances time with Play and then asserts
 * positions, texts, flags and which objects still exist. The engine's scene, coroutines, clock and
 * input are static, so the constructor resets them; xUnit makes a new instance for every test, so
 * each test starts from an empty scene. Times in the tests are counted in frames of 1/60 s.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Example;

public class JobTests
{
	public JobTests() => Engine.Reset();

	static void Play(float seconds)
	{
		// Rounding turns seconds into a whole frame count, for example 0.1 s into 6 frames and 4.8
		// s into 288, so a float product such as 0.1 * 60 cannot add an extra frame.
		for (int i = 0; i < Math.Round(seconds * 60f); i++)
			Engine.Step(1f / 60f);
	}

	[Fact]
	public void KeysWalkAndTurnNurHD()
	{
		Movement hero = Hero(0f);
		Input.Press(KeyCode.D);
		Play(1f);
		Vector3 position = hero.transform.position;
		// At speed 2, one second of D gives x 2; the hero starts at height 1, but y is expected at
		// 0 and z at 0.79, facing +x and walking.
		Assert.Equal(2f, position.x, 2);
		Assert.True(position.y == 0f && position.z == 0.79f && (hero.transform.rotation * Vector3.forward).x > 0.99f && hero.GetComponent<Animation>().IsPlaying("walk"));
		Input.Release(KeyCode.D);
		Input.Press(KeyCode.A);
		Play(0.5f);
		// Half a second of A at speed 2 brings x back from 2 to 1, now facing -x.
		Assert.Equal(1f, hero.transform.position.x, 2);
		Assert.True((hero.transform.rotation * Vector3.forward).x < -0.99f);
		Input.Release(KeyCode.A);
		Play(0.1f);
		Assert.True(hero.GetComponent<Animation>().IsPlaying("idle"));
	}

	[Fact]
	public void WalkButtonsHoldMovement()
	{
		Movement hero = Hero(0f);
		InputMovement button = new GameObject("button").AddComponent<InputMovement>();
		// A button with right left false is expected to set moveLeft, and after right is set,
		// moveRight; the event data argument is not needed, so null is passed.
		button.pressed(null);
		Play(0.1f);
		Assert.True(hero.moveLeft && !hero.moveRight);
		button.notpressed(null);
		Play(0.1f);
		button.right = true;
		button.pressed(null);
		Play(0.1f);
		Assert.True(!hero.moveLeft && hero.moveRight);
	}

	[Fact]
	public void KeyAndButtonShootAtAim()
	{
		Movement hero = Hero(3f);
		Input.Press(KeyCode.F);
		Play(1f / 60f);
		// One frame with F held gives a clone at the hero's x of 3; it is renamed so that the next
		// Find can succeed only on a new clone fired by the shoot button.
		GameObject shot = GameObject.Find("bullet(Clone)");
		Assert.Equal(3f, shot.transform.position.x);
		shot.name = "shot";
		new GameObject("shoot button").AddComponent<inputSHot>().onShot();
		Assert.NotNull(GameObject.Find("bullet(Clone)"));
	}

	[Fact]
	public void BulletFliesForwardAndIsGone()
	{
		Movement hero = Hero(0f);
		// A yaw of 90 degrees turns forward to +x, so the bullet is expected past x 0.5 after 24
		// frames, with z kept at 0.79, and gone after 9 more.
		hero.aim.rotation = Quaternion.Euler(0f, 90f, 0f);
		hero.shot();
		Play(0.4f);
		Vector3 position = GameObject.Find("bullet(Clone)").transform.position;
		Assert.True(position.x > 0.5f && Math.Abs(position.z - 0.79f) < 0.001f);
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
		// Starting at x 5, the foe has covered 3.5 after one second, the stub agent's default
		// speed, while the walk animation is expected to run at speed 3.
		Assert.Equal(1.5f, foe.transform.position.x, 2);
		Assert.Equal(3f, foe.GetComponent<Animation>()["walk"].speed);
		Play(0.5f);
		// Half a second later the death screen is expected and time is frozen with timeScale 0.
		Assert.True(score.death.activeSelf && Time.timeScale == 0f);
	}

	[Theory]
	[InlineData(typeof(Enemy), 1)]
	[InlineData(typeof(EnemyNico), 3)]
	public void BulletOrAfterburnerKillsEnemy(Type kind, int points)
	{
		Movement hero = Hero(-50f);
		score score = Score();
		// The aim at x 20.5 sits 0.5 from the foe named shot, and burnt stands at x 0 on the
		// afterburner, which was built at the origin; both are under the engine's contact distance
		// of 1.
		dynamic shot = Foe(kind, "shot", 20f), burnt = Foe(kind, "burnt", 0f);
		score.afterburner.SetActive(true);
		hero.aim = new GameObject("aim").transform;
		hero.aim.position = new Vector3(20.5f, 0f, 0f);
		hero.shot();
		Play(0.1f);
		GameObject body = shot.gameObject;
		Assert.True(burnt.dead && shot.ragdoll.activeSelf && !body.GetComponent<NavMeshAgent>().enabled);
		Assert.Null(body.GetComponent<CharacterController>());
		// Two kills give 2 points for Enemy and 6 for EnemyNico, while the bar is expected at 0.02
		// for both kinds.
		Assert.Equal(2 * points, score.r);
		Assert.Equal(0.02f, score.ngamokBar.value, 4);
		Play(4.8f);
		Assert.NotNull(GameObject.Find("shot"));
		Play(0.2f);
		// The dead body is still there at 4.9 seconds and gone by 5.1.
		Assert.Null(GameObject.Find("shot"));
	}

	[Fact]
	public void ScoreShowsKillsAndFinalScore()
	{
		score score = Score();
		// SendMessage calls the public method by name at once; the text is checked after one
		// frame.
		score.gameObject.SendMessage("plus");
		Play(0.1f);
		Assert.Equal("1", score.scoreOBJ.text);
		score.gameObject.SendMessage("GO");
		Play(0.1f);
		Assert.True(score.death.activeSelf && score.finalScor.text == "1");
	}

	[Fact]
	public void FullBarRunsNgamokModeForTenSeconds()
	{
		score score = Score();
		score.ngamokBar.value = 1f;
		Play(0.1f);
		score.gameObject.SendMessage("plus");
		score.gameObject.SendMessage("plusplus");
		Assert.True(score.isNgamok && score.afterburner.activeSelf);
		Assert.Same(score.ngamokMat, score.cube.GetComponent<Renderer>().material);
		// With the bar full, plus and plusplus are expected to start ngamok mode, show the
		// afterburner, swap the cube's material and leave the bar at 0.99.
		Assert.Equal(0.99f, score.ngamokBar.value, 3);
		Play(9.7f);
		Assert.True(score.isNgamok);
		Play(0.3f);
		// The mode is still on 9.8 seconds after the bar filled and off at 10.1, with the normal
		// material back.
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
		Play(4.1f);
		// The inactive prefab never runs itself; with time 2, 4.1 seconds are expected to give two
		// clones.
		Assert.Equal(2, Engine.scene.FindAll(g => g.name == "enemy(Clone)").Count);
	}

	[Fact]
	public void RandomWordShowsEveryFourSeconds()
	{
		randomWords words = new GameObject("words").AddComponent<randomWords>();
		words.textObj = words.gameObject.AddComponent<Text>();
		for (int i = 1; i <= 20; i++)
		{
			// Fields word1 to word20 are filled by reflection, and each value is expected to show
			// its word within one frame.
			typeof(randomWords).GetField("word" + i).SetValue(words, "word " + i);
			words.value = i;
			Play(1f / 60f);
			Assert.Equal("word " + i, words.textObj.text);
		}
		words.value = 0;
		Play(3.5f);
		Assert.Equal(0, words.value);
		Play(0.3f);
		// value stays 0 for 3.5 seconds, and by 3.8 seconds the text is expected to match whatever
		// number value then holds.
		Assert.Equal("word " + words.value, words.textObj.text);
	}

	[Fact]
	public void BusDrivesLeftAndIsGone()
	{
		GameObject bus = new GameObject("bus");
		bus.AddComponent<teloletMove>();
		Play(1f);
		// The bus is expected at x -10 after one second, still there at 9.9 seconds and gone at
		// 10.1.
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
		loading.loadBar = loading.gameObject.AddComponent<Image>();
		Play(0.5f);
		Assert.Equal(0.5f, loading.loadBar.fillAmount, 3);
		Assert.Null(Application.loadedLevelName);
		Play(0.6f);
		Assert.Equal("Game", Application.loadedLevelName);
		Application.loadedLevelName = null;
		Play(0.1f);
		// The field is cleared after the first load, so this checks that the level is not loaded a
		// second time.
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsDoTheirJobs()
	{
		changeMenu menu = new GameObject("menu").AddComponent<changeMenu>();
		(menu.toHide, menu.toShow) = (menu.gameObject, new GameObject("credits"));
		menu.OnClick();
		Assert.True(!menu.toHide.activeSelf && menu.toShow.activeSelf);
		LoadLevel load = menu.gameObject.AddComponent<LoadLevel>();
		load.level = "Level1";
		// timeScale is set to 0 first, so the final assertion can check that OnLoad sets it back
		// to 1.
		Time.timeScale = 0f;
		load.OnLoad();
		OpenURL link = menu.gameObject.AddComponent<OpenURL>();
		link.url = "url";
		link.Open();
		menu.gameObject.AddComponent<Quit>().onQuit();
		Assert.True(Time.timeScale == 1f && Application.loadedLevelName == "Level1" && Application.openedURL == "url" && Application.quitRequested);
	}
}
