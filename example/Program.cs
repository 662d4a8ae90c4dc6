using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

//The host's part, that Unity does for the game: builds the scene, plays frames and takes typed commands

public static class Program {

	public static void Main(){
		Build();
		string line;
		while((line = Console.ReadLine()) != null){
			string said = Command(line);
			if(said != null){
				Console.WriteLine(said);
			}
		}
	}

	//Builds the scene, as Unity's scene file would hold it
	public static void Build(){
		Engine.Clear();
		GameObject boom = Make("Explosion", 0, false, true);
		boom.AddComponent<ExplosionScript>();

		GameObject projectile = Make("Projectile", 0.5f, true, true);
		projectile.AddComponent<ProjMovement>();

		GameObject enemy = Make("Enemy", 1, true, true);
		enemy.tag = "Enemy";
		EnemyMovement movement = enemy.AddComponent<EnemyMovement>();
		movement.bigBoom = boom;
		movement.speed = 5;
		movement.health = 1;

		GameObject wormHole = Make("WormHole", 0, false, true);
		wormHole.tag = "Spawner";
		EnemySpawning spawning = wormHole.AddComponent<EnemySpawning>();
		spawning.toSpawn = enemy.transform;
		spawning.distBack = 50;

		GameObject shredder = Make("Shredder", 1, true, true);
		shredder.AddComponent<Renderer>();
		ShredderScript shredderScript = shredder.AddComponent<ShredderScript>();
		shredderScript.projectile = projectile.transform;
		shredderScript.bigBoom = boom;

		GameObject beam = Make("Beam", 0, false, true);
		beam.AddComponent<BeamScript>();

		GameObject forceBeam = Make("ForceBeam", 1, true, true);
		forceBeam.AddComponent<Renderer>();
		ForceBeamScript forceBeamScript = forceBeam.AddComponent<ForceBeamScript>();
		forceBeamScript.beam = beam.transform;
		forceBeamScript.range = 40;
		forceBeamScript.bigBoom = boom;

		GameObject gravityTower = Make("GravityTower", 2, false, true);
		Source(gravityTower, new Color(0.6f, 0.2f, 0.9f));

		GameObject base3 = Make("Base3", 10, true, false);
		Source(base3, new Color(0.2f, 0.5f, 1));
		BaseScript baseScript = base3.AddComponent<BaseScript>();
		baseScript.spawner = wormHole;
		baseScript.distanceAway = 120;

		Hud("Gold", "GoldStorage").AddComponent<GoldScript>();
		Hud("Wave", "WaveNumber").AddComponent<WaveNumberScript>();
		Hud("Health", "LifeCounter").AddComponent<HealthScript>();

		GameObject ship = Make("Ship", 1, true, false);
		ship.tag = "Player";
		ship.transform.position = new Vector3(0, 0, -30);
		MoveObject moveObject = ship.AddComponent<MoveObject>();
		moveObject.gravityTower = gravityTower.transform;
		moveObject.tower = shredder.transform;
		moveObject.forceBeamTower = forceBeam.transform;

		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 3, -33);
		camera.AddComponent<SmoothFollow3D>().target = ship.transform;
	}

	//An object with a collider of that radius (none at 0) and maybe a rigidbody; a prefab stays out of the scene
	static GameObject Make(string name, float radius, bool body, bool prefab){
		GameObject go = new GameObject(name, prefab);
		if(radius > 0){
			go.AddComponent<Collider>().radius = radius;
		}
		if(body){
			go.AddComponent<Rigidbody>();
		}
		return go;
	}

	//A gravity source that towers orbit, in its own colour
	static void Source(GameObject go, Color color){
		go.tag = "GravitySource";
		go.AddComponent<Renderer>().material.color = color;
		go.AddComponent<GravityScript>();
	}

	static GameObject Hud(string name, string tag){
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.AddComponent<GUIText>();
		return go;
	}

	//Carries out one typed command; returns the line to print, or null
	public static string Command(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		float value;
		int frames;
		if(words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key) && Enum.IsDefined(key)){
			Input.keysDown.Add(key);
			return null;
		}
		if(words.Length > 2 && words[0] == "axis" && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)){
			Input.axes[string.Join(" ", words[1..^1])] = value;
			return null;
		}
		if(words.Length == 2 && words[0] == "run" && int.TryParse(words[1], out frames)){
			for(int i = 0; i < frames; i++){
				Engine.Frame();
			}
			return State();
		}
		return "commands: key NAME (Alpha1, Alpha2, Alpha3, Space) | axis NAME VALUE (Vertical, Mouse X, Mouse Y) | run N";
	}

	//Game time, the HUD, the ship and the camera, and how many of each live object
	static string State(){
		string[] hud = { "GoldStorage", "LifeCounter", "WaveNumber" };
		return string.Format(CultureInfo.InvariantCulture, "{0:F2}s | {1} | ship {2} | camera {3} | {4}", Time.time,
			string.Join(" | ", hud.Select(tag => GameObject.FindWithTag(tag).GetComponent<GUIText>().text)),
			GameObject.Find("Ship").transform.position, GameObject.Find("Camera").transform.position,
			string.Join(", ", Engine.Objects.GroupBy(g => g.name).Select(g => g.Key + " x" + g.Count())));
	}
}
