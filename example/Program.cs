// The start: does the host's part of the engine. It builds scene 0 (the menu) and scene 1 (the level)
// from the game's classes, loads scene 0 and plays typed lines until input ends:
// tap X Y (fractions of the screen from the top-left), key Escape, fire, aim X Y Z, wait SECONDS.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using gamecontroller;

public class Program {
	static GUISkin skin = new GUISkin { customStyles = Enumerable.Range(0, 9).Select(i => new GUIStyle { name = "style" + i }).ToArray() };

	public static void Main () {
		Start();
		for (string line = ""; line != null; line = Console.ReadLine()) {
			Play(line);
			Show();
		}
	}

	public static void Start () { Engine.Start(Menu, Level); }

	static void Menu () {
		Dress(new GameObject("Menu").AddComponent<MainMenu>());
		new GameObject("Ads").AddComponent<AdmobInterstitial>();
	}

	static void Level () {
		GameObject player = At("Player", 0, 1, 0);
		player.tag = "Player";
		GameObject shot = new GameObject("Shot");
		shot.AddComponent<AS_Bullet>();
		shot.SetActive(false);
		player.AddComponent<FPSInputController>().Bullet = shot;
		Dress(player.AddComponent<Gameplay>());
		GuiGame gui = Dress(player.AddComponent<GuiGame>());
		gui.joystick = new GameObject("Joystick");
		gui.touch = new GameObject("Touch");

		GameObject enemy = Creature("Enemy", 0, player);
		Animation animation = enemy.AddComponent<Animation>();
		ActivationDistance wake = enemy.AddComponent<ActivationDistance>();
		wake.animal = enemy.transform;
		wake.animal_attack = enemy.GetComponent<Animal_attack>();
		wake.idle = new AnimationClip { name = "idle" };
		wake.alarm_anim = new AnimationClip { name = "alarm" };
		animation.AddClip(wake.idle, "idle");
		animation.AddClip(wake.alarm_anim, "alarm");

		GameObject monster = Creature("Monsters", 6, player);
		PatrolBehavior patrol = monster.AddComponent<PatrolBehavior>();
		patrol.waypoints = new[] { At("Waypoint", 6, 1, 20).transform, At("Waypoint", 6, 1, 26).transform };
		Activewith_patrol watch = monster.AddComponent<Activewith_patrol>();
		watch.animal = monster.transform;
		watch.animal_attack = monster.GetComponent<Animal_attack>();
		watch.patrolling = patrol;
	}

	/// <summary>A creature 20 ahead of the player with a head and a body, tagged as the creature and ragdoll-ready.</summary>
	static GameObject Creature (string tag, float x, GameObject player) {
		GameObject creature = At(tag, x, 1, 20);
		creature.tag = tag;
		creature.AddComponent<DamageManager>();
		creature.AddComponent<Animal_attack>().player = player.transform;
		GameObject body = Part<Hit_Body>(creature, "Body", 0, 0.5f);
		body.tag = tag;
		body.AddComponent<AS_RagdollReplace>();
		Part<Hit_Head>(creature, "Head", 0.8f, 0.3f);
		return creature;
	}

	static GameObject Part<T> (GameObject creature, string name, float height, float radius) where T : AS_BulletHiter {
		GameObject part = new GameObject(name);
		part.transform.parent = creature.transform;
		part.transform.localPosition = new Vector3(0, height, 0);
		part.AddComponent<T>().Sound = new AudioClip { name = "hit" };
		part.GetComponent<CapsuleCollider>().radius = radius;
		return part;
	}

	static GameObject At (string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>Gives every Texture field a blank placeholder named after the field, and the skin.</summary>
	static T Dress<T> (T script) {
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture)))
			field.SetValue(script, new Texture { name = field.Name });
		typeof(T).GetField("guiSkin").SetValue(script, skin);
		return script;
	}

	/// <summary>Plays one typed line: its input in one frame, and one frame more.</summary>
	public static void Play (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float N (int i) { return float.Parse(words[i], CultureInfo.InvariantCulture); }
		int frames = 2;
		switch (words.FirstOrDefault()) {
		case "tap":
			Input.tapX = N(1) * Screen.width;
			Input.tapY = N(2) * Screen.height;
			break;
		case "key":
			Input.key = Enum.Parse<KeyCode>(words[1]);
			break;
		case "fire":
			Input.fire = true;
			break;
		case "aim":
			Transform player = GameObject.FindGameObjectsWithTag("Player")[0].transform;
			player.forward = (new Vector3(N(1), N(2), N(3)) - player.position).normalized;
			frames = 0;
			break;
		case "wait":
			frames = (int)(N(1) / Engine.step);
			break;
		}
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}

	static void Show () {
		foreach (string report in Engine.reports)
			Console.WriteLine("> " + report);
		Engine.reports.Clear();
		Console.WriteLine("scene " + Application.loadedLevel + ", volume " + AudioListener.volume + ", time scale " + Time.timeScale);
		foreach (string drawn in GUI.drawn)
			Console.WriteLine("  " + drawn);
		foreach (GameObject o in Engine.objects.Where(o => o.tag != "Untagged" && !o.transform.parent))
			Console.WriteLine("  " + o.name + " at " + o.transform.position);
	}
}
