// The game's three levels, built in code as the scene files would hold them: plain box colliders,
// layers and tags, and blank placeholders for art, effects and sounds.
using UnityEngine;

/// <summary>
/// Builds each level in code; a builder's index in Engine.Levels is its level number, so Title is
/// 0, Play 1 and Last 2.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Layers are bit positions in a mask, so Solid (bit 0) takes in only layer 0 and leaves out
	/// whatever sits on LensLayer or PlayerLayer.
	/// </summary>
	public const int LensLayer = 8;
	public const int PlayerLayer = 9;
	// Enemies turn at colliders on the default layer.
	public const int Solid = 1 << 0;

	/// <summary>
	/// Clearing first lets each test call this again; without it the list would grow past three,
	/// and Application.levelCount with it.
	/// </summary>
	public static void Register() {
		Engine.Levels.Clear();
		Engine.Levels.Add(Title);
		Engine.Levels.Add(Play);
		Engine.Levels.Add(Last);
	}

	static void Title() {
		Common();
		// The camera stands at (0, 240), so the button sits at the middle of the 640 by 480
		// screen, pixel (320, 240).
		GameObject button = Box("Button", 0, 240, 160, 48);
		button.AddComponent<AudioSource>().clip = new AudioClip { name = "Click" };
		button.AddComponent<ClickToBegin>().FadeOutTime = 1;
	}

	static void Play() {
		Common();
		ScreenFlasher flasher = new GameObject("Flasher").AddComponent<ScreenFlasher>();
		flasher.FadeColor = new Color(1, 1, 1, 1);
		flasher.FlashInTime = 0.1f;
		flasher.FlashOutTime = 0.4f;
		Player();
		// An inactive template: GameObject.Find and the frame loop skip it, and after an
		// extinguish the tests find copies named Steam(Clone).
		GameObject steam = new GameObject("Steam");
		steam.SetActive(false);

		// Its faces are at x -204 and -196, and the walker starting at -130 walks left towards it.
		Box("Wall", -200, 40, 8, 80);
		GroundEnemy walker = Box("Ground enemy", -130, 8, 16, 16).AddComponent<GroundEnemy>();
		walker.DarkSprite = Sprite(walker.gameObject);
		walker.LightSprite = Sprite(walker.gameObject);
		walker.CollisionLayers = Solid;
		walker.WalkSpeed = 30;
		Box("Disappearing wall", -60, 40, 8, 80).AddComponent<DisappearingWall>();
		Box("Enemy obstacle", -20, 8, 16, 16).AddComponent<EnemyObstacle>();
		// On LensLayer the bridge is outside the Solid mask until it is revealed.
		GameObject bridge = Box("Bridge", 20, 4, 32, 8);
		bridge.layer = LensLayer;
		bridge.AddComponent<Bridge>();

		// The bat flies between two tall walls, through the rain of the cloud over the fire wall.
		Box("Wall", 60, 100, 8, 200);
		GameObject batObject = Box("Bat", 150, 60, 16, 16);
		batObject.tag = "Fire";
		Bat bat = batObject.AddComponent<Bat>();
		bat.DarkSprite = Sprite(batObject);
		bat.LightSprite_Red = Sprite(batObject);
		bat.LightSprite_Blue = Sprite(batObject);
		bat.FireEmitter = Child(batObject, "Bat fire").AddComponent<ParticleEmitter>();
		bat.ExtinguishFX = steam;
		bat.CollisionLayers = Solid;
		bat.AggroRadius = 100;
		bat.AbandonRadius = 150;
		bat.FlySpeedRegular = 20;
		bat.FlySpeedEnraged = 40;
		bat.RechargeAlitude = 140;
		bat.RechargeTime = 3;
		FireWall fire = Box("Fire wall", 220, 16, 16, 32).AddComponent<FireWall>();
		GameObject flames = Child(fire.gameObject, "Flames");
		fire.FireParticles = flames.AddComponent<ParticleEmitter>();
		flames.AddComponent<ParticleSystem>();
		fire.ExtinguishFX = steam;
		Raincloud cloud = Box("Raincloud", 220, 160, 64, 16).AddComponent<Raincloud>();
		cloud.MyFireTile = fire;
		cloud.RainFX = Child(cloud.gameObject, "Rain");
		cloud.RainFX.AddComponent<ParticleEmitter>();
		cloud.MaxRainEmission = 50;
		cloud.TimeForMaxRain = 1;
		cloud.ExtinguishDelay = 1;
		cloud.CanExtinguishBirds = true;
		Box("Wall", 270, 100, 8, 200);

		Box("Goal", 300, 16, 16, 32).AddComponent<Goal>().FadeOutTime = 1;
	}

	static void Last() {
		Common();
		Player();
		CastleEasterEgg castle = Box("Castle", 0, 32, 64, 64).AddComponent<CastleEasterEgg>();
		castle.Flag = Child(castle.gameObject, "Flag");
		castle.Flag.transform.localPosition = new Vector3(0, 30, 0);
		castle.Fireworks = Child(castle.gameObject, "Fireworks");
		castle.Fireworks.SetActive(false);
		Box("Goal", 300, 16, 16, 32).AddComponent<Goal>().FadeOutTime = 1;
	}

	// Every level has the camera, with the fader and Esc, and the lens.
	static void Common() {
		GameObject camera = new GameObject("Camera");
		// With one unit a pixel, screen (x, y) maps to world (x - 320, y); the z of -10 is dropped
		// by the lens, which keeps its own depth.
		camera.transform.position = new Vector3(0, 240, -10);
		camera.AddComponent<Camera>();
		ScreenFader fader = camera.AddComponent<ScreenFader>();
		fader.T_FADE_IN = 1;
		fader.T_FADE_OUT = 1;
		camera.AddComponent<Esc>();

		GameObject lens = new GameObject("Lens") { layer = LensLayer };
		// The trigger stays at 64 while SeeingGlass.Radius shrinks, so an object can touch the
		// lens yet lie beyond its radius.
		lens.AddComponent<SphereCollider>().radius = 64;
		SeeingGlass glass = lens.AddComponent<SeeingGlass>();
		glass.MaxRadius = 64;
		glass.MinRadius = 16;
		// At 32 units a second the lens closes from 64 to 16 in 1.5 s and opens again in the same
		// time.
		glass.ShrinkSpeed = 32;
	}

	static void Player() {
		// A 16-unit box centred at y 8 rests on y 0; PlayerGameplay keeps this point as the spawn
		// point.
		GameObject player = Box("Player", -300, 8, 16, 16);
		player.layer = PlayerLayer;
		player.tag = "Player";
		player.AddComponent<PlayerGameplay>().SpawnZoneRadius = 64;
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerAudio>().Clips = new[] {
			new AudioClip { name = "Enemy" }, new AudioClip { name = "Fire" }, new AudioClip { name = "Goal" } };
		player.AddComponent<RaycastCharacterController>();
		PlayerAnimator animator = player.AddComponent<PlayerAnimator>();
		animator.LightSprite = Sprite(player);
		animator.DarkSprite = Sprite(player);
	}

	public static GameObject Box(string name, float x, float y, float width, float height) {
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(x, y, 0);
		// A depth of 16 makes all boxes at z 0 overlap in z, so only x and y decide contacts.
		box.AddComponent<BoxCollider>().size = new Vector3(width, height, 16);
		return box;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		// Setting parent leaves localPosition at zero, so in this stub the child sits at its
		// parent's position.
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Each call adds another child named Sprite, with a Renderer, so the sprite's renderer.enabled
	/// can be switched and read.
	/// </summary>
	static tk2dAnimatedSprite Sprite(GameObject parent) {
		GameObject sprite = Child(parent, "Sprite");
		sprite.AddComponent<Renderer>();
		return sprite.AddComponent<tk2dAnimatedSprite>();
	}
}
