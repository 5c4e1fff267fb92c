/*
 * Builds each scene in code. Register maps every scene name to a builder in Engine.scenes, and
 * each builder makes plain objects, attaches the game's scripts and fills their public fields.
 * StageA and StageAura share one builder, as do all eight stage names, so only the scripts tell
 * those scenes apart. Prefab keeps templates out of the scene list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of each scene: the objects that the scripts' fields, GetComponent(s) calls and
/// tags need, art left out.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.scenes["taitoru"] = Title;
		Engine.scenes["settei"] = Settings;
		Engine.scenes["StageA"] = StageSelect;
		Engine.scenes["StageAura"] = StageSelect;
		for (int i = 1; i <= 4; i++)
		{
			Engine.scenes["Stage1-" + i] = Stage;
			Engine.scenes["UraStage1-" + i] = Stage;
		}
	}
	
	/// <summary>
	/// The parent is set first, so a child's activeInHierarchy follows its panel; active false
	/// starts the object hidden by its own flag as well.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, bool active = true)
	{
		GameObject made = new GameObject (name);
		made.transform.parent = parent;
		made.SetActive (active);
		return made;
	}
	
	static Text Label (string name, Transform parent = null)
	{
		return Make (name, parent).AddComponent<Text> ();
	}
	
	/// <summary>
	/// The script is added before its audio sources, all on one object: 3 for the menus and the
	/// score, 7 for the player.
	/// </summary>
	static T Sounding<T> (string name, int sounds) where T : Component, new ()
	{
		GameObject made = Make (name);
		T script = made.AddComponent<T> ();
		for (int i = 0; i < sounds; i++)
		{
			made.AddComponent<AudioSource> ();
		}
		return script;
	}
	
	/// <summary>
	/// Taken back out of Engine.objects, so Screen, the click command and the collision loop in
	/// CharacterController.Move never see the template itself.
	/// </summary>
	static GameObject Prefab (string name)
	{
		GameObject prefab = Make (name);
		Engine.objects.Remove (prefab);
		return prefab;
	}
	
	static taitoru Menu (params string[] names)
	{
		taitoru menu = Sounding<taitoru> ("Menu", 3);
		menu.highScoreLabel = Label ("HighScore");
		// Exactly six names are read, one per field; a null name leaves that field null, and every
		// button made here starts inactive.
		GameObject[] buttons = names.Select (n => n == null ? null : Make (n, null, false)).ToArray ();
		menu.Buttonn1 = buttons[0];
		menu.Buttonn1b = buttons[1];
		menu.Buttonn2 = buttons[2];
		menu.Buttonn2b = buttons[3];
		menu.Buttonn3 = buttons[4];
		menu.Buttonn3b = buttons[5];
		return menu;
	}
	
	static void Title ()
	{
		GameObject music = Prefab ("BGM");
		music.AddComponent<BGM> ();
		music.AddComponent<AudioSource> ();
		Make ("BGMk").AddComponent<BGMk> ().target = music;
		Menu (null, "> Start", null, "> Settings", null, "> Quit");
	}
	
	static void Settings ()
	{
		// Two layouts: the first and third names show for kiisuta 0, and the second and fourth for
		// kiisuta 1, as the settings test checks.
		Menu ("Jump:z,space", "Jump:x,shift", "Dash:x,shift", "Dash:z,space", null, null);
	}
	
	static void StageSelect ()
	{
		Menu ("> 1", "> 2", "> 3", "> 4", "> All", null);
		Score score = Sounding<Score> ("Score", 3);
		score.Buttonn1 = Make ("Entry2");
		score.Buttonn1b = Make ("Entry3");
		score.Buttonn2 = Make ("Entry4");
		score.Buttonn2b = Make ("EntryAll");
		score.Buttonn3 = Make ("<", null, false);
		score.Buttonn3b = Make (">", null, false);
		score.sukoa1 = Label ("Time1");
		// Each later time label sits under its entry, so hiding an entry hides its time too; Time1
		// has no entry above it.
		score.sukoa2 = Label ("Time2", score.Buttonn1.transform);
		score.sukoa3 = Label ("Time3", score.Buttonn1b.transform);
		score.sukoa4 = Label ("Time4", score.Buttonn2.transform);
		score.sukoa5 = Label ("TimeAll", score.Buttonn2b.transform);
	}
	
	static GameObject Effect (string name)
	{
		GameObject effect = Prefab (name);
		effect.AddComponent<ParticleSystem> ();
		effect.AddComponent<hasikesi> ();
		return effect;
	}
	
	/// <summary>
	/// The object is named and tagged with the same string. The box is 1 wide, so a block at x = 8
	/// holds points from 7.5 to 8.5; a height of 10 makes the goal reach 5 above and below the
	/// ground.
	/// </summary>
	static void Block (string tag, float x, bool isTrigger, float height = 1)
	{
		GameObject block = Make (tag);
		block.tag = tag;
		block.transform.position = new Vector3 (x, 0, 0);
		Collider box = block.AddComponent<Collider> ();
		box.size = new Vector3 (1, height, 10);
		box.isTrigger = isTrigger;
	}
	
	static void Stage ()
	{
		yunikonn player = Sounding<yunikonn> ("Player", 7);
		player.gameObject.AddComponent<CharacterController> ();
		player.gameObject.AddComponent<Animator> ();
		player.gravity = 20;
		player.speedZ = 6;
		player.speedJump = 8;
		player.effectPrefab = Effect ("AfterImage");
		player.effectPrefab2 = Effect ("Dust");
		player.effectPrefab3 = Effect ("Smoke");
		// The clear panel starts hidden and parents the guides and the new-record label, so none
		// shows before it; the all-run guide and the unlock notice also start hidden themselves.
		player.kuriaPanel = Make ("ClearPanel", null, false);
		Transform panel = player.kuriaPanel.transform;
		player.gaido = Make ("Guide", panel);
		player.gaido2 = Make ("AllPlayGuide", panel, false);
		player.deru = Make ("UraUnlocked", panel, false);
		player.hai = Label ("HighScore");
		player.Texthigth = Label ("NewRecord", panel);
		
		jikann timer = Make ("Timer").AddComponent<jikann> ();
		timer.gameoba = Make ("TimeOverPanel", null, false);
		timer.TaimeLabel = Label ("Time");
		timer.TaimeLabel2 = Label ("ClearTime", panel);
		timer.TaimeLabel3 = Label ("Reached", timer.gameoba.transform);
		
		GameObject camera = Make ("Camera");
		camera.transform.position = new Vector3 (0, 2, -10);
		camera.AddComponent<kamera> ().target = player.transform;
		GameObject camera2 = Make ("Camera2");
		camera2.transform.position = new Vector3 (0, 2, -10);
		kamera2 follow = camera2.AddComponent<kamera2> ();
		follow.target = player.gameObject;
		follow.followSpeed = 5;
		Make ("Camera3").AddComponent<CameraMove> ();
		
		// A solid hazard at 8 stops the player and reports a hit, a trigger hazard at 16 is
		// entered, and the goal trigger sits at 24, all along the player's run in x.
		Block ("aka", 8, false);
		Block ("aka", 16, true);
		Block ("goru", 24, true, 10);
	}
}
