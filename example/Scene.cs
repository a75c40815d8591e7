/*
 * Builds the scene in code, handing each game component the references it reads. The new objects
 * do nothing until Engine.Step runs their Start and Update. The player starts facing +z inside a
 * walled corridor, with the doctor ahead. The walls sit on WallLayer, and the doctor's Mask
 * selects only that layer.
 */
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

// The part of Unity's scene: the objects that the game's code is given, built in code.
public static class Scene
{
	public const int WallLayer = 8;

	// Empties the engine's scene and builds the game's: the player at the origin of the corridor, the
	// doctor 5 units ahead with his back turned.
	public static Doctor Build()
	{
		// This must come first: each new GameObject joins Engine.Objects, so without it the old
		// scene would keep running beside the new one.
		Engine.Reset();
		GameObject game = new GameObject("Game");
		game.AddComponent<Game>();
		NGUI ngui = game.AddComponent<NGUI>();
		ngui.Colors = new Color[]{ new Color(0.6f, 0, 0, 1) };
		// Index 0, "GameOver", is what Game.Lose draws through NGUI.StaticTextures[0] once NGUI's
		// Start has copied these arrays.
		ngui.Textures = new Texture2D[]{ new Texture2D{ name = "GameOver" }, new Texture2D{ name = "Flash" } };
		Sounds sounds = game.AddComponent<Sounds>();
		// Each public AudioSource field gets its own object named after the field, so the
		// AudioSource stub's print names the sound by its field.
		foreach (FieldInfo field in typeof(Sounds).GetFields())
			if (field.FieldType == typeof(AudioSource))
				field.SetValue(sounds, new GameObject(field.Name).AddComponent<AudioSource>());
		sounds.CuttingFlesh.Play();

		GameObject doctorObject = new GameObject("Doctor");
		// The doctor stands 5 units ahead of the player along z. Timmy's 3-unit turn-around range
		// is reached after walking about 2.07 units, since 2.93² + 0.65² ≈ 9.
		doctorObject.transform.position = new Vector3(-19.57f, -0.65f, 5);
		Doctor doctor = doctorObject.AddComponent<Doctor>();
		doctor.DoctorAnim = doctorObject.AddComponent<Animator>();
		doctor.DoctorRend = doctorObject.AddComponent<Renderer>();
		// This box spans 0 to 2 units above the doctor's position and 0.6 wide.
		doctor.DoctorRend.center = new Vector3(0, 1, 0);
		doctor.DoctorRend.size = new Vector3(0.6f, 2, 0.6f);
		doctor.DoctorHead = Child(doctorObject, "DoctorHead", doctor.PlayerHeight).transform;
		doctor.MusicManager = game.AddComponent<MusicChanger>();
		// Engine starts only enabled behaviours, so MusicChanger's Start, and the music, wait
		// until something enables it.
		doctor.MusicManager.enabled = false;
		doctor.Safety = new GameObject("Safety");
		// 1 << 8 = 256, the bit of the wall layer alone.
		doctor.Mask.value = 1 << WallLayer;
		doctor.Splashes = new Texture2D[]{ new Texture2D{ name = "Splash" } };

		GameObject player = new GameObject("Timmy");
		player.transform.position = new Vector3(-19.57f, 0, 0);
		doctor.TimmyTR = player.transform;
		doctor.character = player.AddComponent<CharacterController>();
		doctor.characterMotor = player.AddComponent<CharacterMotor>();
		doctor.characterMobile = player.AddComponent<FirstPersonControl>();
		Timmy timmy = doctor.TimmyScript = player.AddComponent<Timmy>();
		timmy.DoctorScript = doctor;
		Sensivity sensivity = player.AddComponent<Sensivity>();
		sensivity.Body = player.AddComponent<MouseLook>();
		GameObject view = Child(player, "MainCamera", doctor.PlayerHeight);
		doctor.MainCamera = view.AddComponent<Camera>();
		timmy.Vignette = view.AddComponent<VignetteAndChromaticAberration>();
		sensivity.Head = view.AddComponent<MouseLook>();
		doctor.DoctorCamera = Child(player, "DoctorCamera", doctor.PlayerHeight).AddComponent<Camera>();
		doctor.DoctorCamera.fieldOfView = 90;
		doctor.DoctorCameraTR = doctor.DoctorCamera.transform;
		doctor.SpawnCamera = Child(player, "SpawnCamera", doctor.PlayerHeight).AddComponent<Camera>();
		doctor.Candle = Child(player, "Candle", doctor.PlayerHeight).AddComponent<CandleLight>();
		timmy.DustStorm = Child(player, "DustStorm", Vector3.zero).AddComponent<ParticleSystem>();
		timmy.DustStorm.gameObject.SetActive(false);

		// The side walls stand 8 units either side of the player's x and span z from -100 to 100.
		// The third wall closes the corridor 12 units behind the start.
		Wall(new Vector3(-27.57f, 0, 0), new Vector3(1, 6, 200));
		Wall(new Vector3(-11.57f, 0, 0), new Vector3(1, 6, 200));
		Wall(new Vector3(-19.57f, 0, -12), new Vector3(20, 6, 1));
		return doctor;
	}

	public static BoxCollider Wall(Vector3 position, Vector3 size)
	{
		GameObject wall = new GameObject("Wall");
		wall.layer = WallLayer;
		wall.transform.position = position;
		BoxCollider box = wall.AddComponent<BoxCollider>();
		box.size = size;
		return box;
	}

	/// <summary>
	/// The parent is set before localPosition, so the offset is taken in the parent's frame and
	/// turns with it.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}
}
