using UnityEngine;
using Xunit;

//Plays the game through the host's scene and typed commands; the engine's state is static, so one test at a time

public class GameTests {

	public GameTests(){
		Program.Build();
	}

	static string Run(int frames){
		return Program.Command("run " + frames);
	}

	static void Press(string key){
		Program.Command("key " + key);
		Run(1);
	}

	//Plays frames until done, failing past the most frames
	static void RunUntil(System.Func<bool> done, int most){
		for(int i = 0; !done(); i++){
			Assert.True(i < most, "not done in " + most + " frames");
			Run(1);
		}
	}

	static string Hud(string tag){
		return GameObject.FindWithTag(tag).GetComponent<GUIText>().text;
	}

	static Transform Ship(){
		return GameObject.Find("Ship").transform;
	}

	static GameObject Named(string name){
		return GameObject.Find(name);
	}

	//The wormhole prefab that the base opens
	static EnemySpawning WormHole(){
		return Named("Base3").GetComponent<BaseScript>().spawner.GetComponent<EnemySpawning>();
	}

	//The wormhole spawns one enemy a wave, and the test waits for it
	static GameObject OneEnemy(){
		WormHole().maxEnemies = 1;
		RunUntil(() => GameObject.FindWithTag("Enemy"), 5);
		return GameObject.FindWithTag("Enemy");
	}

	static void Near(Vector3 expected, Vector3 actual, float within){
		Assert.True(Vector3.Distance(expected, actual) < within, expected + " expected, " + actual + " seen");
	}

	[Fact]
	public void StartShowsTheHudOpensAWormholeAndHidesTheCursor(){
		string state = Run(1);
		Assert.Contains("| 1000000 Gold Left | 5 Health Left | Wave 1 |", state);
		Assert.Contains("WormHole(Clone) x1", state);
		Assert.False(Screen.showCursor);
	}

	[Fact]
	public void ShipThrustsTurnsAndStopsWithTheCameraBehind(){
		Program.Command("axis Vertical 1");
		Run(50);
		Near(new Vector3(0, 0, -30 + 0.1f * 51 * 50 / 2 * 0.02f), Ship().position, 0.1f);
		Program.Command("axis Vertical 0");
		Program.Command("axis Mouse X 30");
		Run(1);
		Program.Command("axis Mouse X 0");
		Vector3 before = Ship().position;
		Run(50);
		Vector3 moved = Ship().position - before;
		Near(Ship().TransformDirection(Vector3.forward) * 5, moved, 0.1f);
		Assert.True(moved.x > 2);
		Press("Space");
		before = Ship().position;
		Run(10);
		Near(before, Ship().position, 0.001f);
		Run(100);
		Near(Ship().TransformPoint(0, 3, -3), Named("Camera").transform.position, 0.01f);
	}

	[Fact]
	public void KeysBuildTowersBehindTheShipForTheirCost(){
		Run(1);
		Vector3 behind = Ship().position - Ship().TransformDirection(Vector3.forward) * 10;
		Press("Alpha2");
		Near(behind, Named("Shredder(Clone)").transform.position, 0.001f);
		Press("Alpha3");
		Assert.True(Named("ForceBeam(Clone)"));
		Press("Alpha1");
		Near(behind, Named("GravityTower(Clone)").transform.position, 0.001f);
		Run(1);
		Assert.Equal("999300 Gold Left", Hud("GoldStorage"));

		//Too little gold: nothing is built and the gold stays
		Named("Gold").GetComponent<GoldScript>().Withdraw(999250);
		Ship().position = new Vector3(0, 0, -60);
		Press("Alpha1");
		Press("Alpha2");
		Run(1);
		Assert.Single(GameObject.FindGameObjectsWithTag("GravitySource"), g => g.name == "GravityTower(Clone)");
		Assert.Null(Named("Shredder(Clone)"));
		Assert.Equal("50 Gold Left", Hud("GoldStorage"));
	}

	[Fact]
	public void ShredderKillsAnEnemyForItsGold(){
		GameObject enemy = OneEnemy();
		Ship().position = enemy.transform.position + new Vector3(0, 0, 25);
		Press("Alpha2");
		RunUntil(() => !enemy, 1000);
		Assert.True(Named("Explosion(Clone)"));
		Run(1);
		Assert.Equal("999920 Gold Left", Hud("GoldStorage"));
		Run(140);
		Assert.True(Named("Explosion(Clone)"));
		Run(10);
		Assert.Null(Named("Explosion(Clone)"));
	}

	[Fact]
	public void EnemyReachingTheBaseIsGoneAndCostsOneHealth(){
		GameObject enemy = OneEnemy();
		enemy.transform.position = enemy.transform.position.normalized * 15;
		RunUntil(() => !enemy, 500);
		Run(1);
		Assert.Equal("4 Health Left", Hud("LifeCounter"));
	}

	[Fact]
	public void WavesAddGoldHealthAndEveryFifthAWormhole(){
		//Enemies that stay put block the wormhole, so that its wave timer runs out every 30 seconds
		WormHole().toSpawn.GetComponent<EnemyMovement>().speed = 0;
		RunUntil(() => Hud("WaveNumber") == "Wave 2", 1600);
		Run(1);
		Assert.Equal("6 Health Left", Hud("LifeCounter"));
		Assert.Equal("1001000 Gold Left", Hud("GoldStorage"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Spawner"));
		RunUntil(() => Hud("WaveNumber") == "Wave 5", 4600);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Spawner").Length);
	}

	[Fact]
	public void TowerOrbitsItsGravitySourceInItsColourAndExplodesOnTouchingOne(){
		Press("Alpha2");
		Transform shredder = Named("Shredder(Clone)").transform;
		Transform base3 = Named("Base3").transform;
		Vector3 start = shredder.position;
		Run(100);
		Assert.Equal(40, Vector3.Distance(shredder.position, base3.position), 2);
		Assert.True(Vector3.Distance(start, shredder.position) > 1);
		Assert.Equal(base3.GetComponent<Renderer>().material.color, shredder.GetComponent<Renderer>().material.color);

		Ship().position = shredder.position + Ship().TransformDirection(Vector3.forward) * 10;
		Press("Alpha1");
		Assert.True(Named("Explosion(Clone)"));
		Assert.Null(Named("Shredder(Clone)"));
	}

	[Fact]
	public void ForceBeamHoldsAnEnemyInRangeWithABeam(){
		GameObject enemy = OneEnemy();
		Run(100);
		Ship().position = enemy.transform.position + new Vector3(0, 0, 30);
		Press("Alpha3");
		Run(100);
		Transform tower = Named("ForceBeam(Clone)").transform;
		Transform beam = Named("Beam(Clone)").transform;
		Vector3 toEnemy = enemy.transform.position - tower.position;
		Near(tower.position, beam.position, 0.01f);
		Near(toEnemy.normalized, beam.TransformDirection(Vector3.forward), 0.01f);
		Assert.Equal(toEnemy.magnitude, beam.localScale.z, 1);
		Assert.True(enemy.rigidbody.velocity.magnitude < 1);

		enemy.transform.position = tower.position + new Vector3(0, 0, 100);
		Run(1);
		Assert.Null(Named("Beam(Clone)"));
	}
}
