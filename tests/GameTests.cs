// A test for each thing the game does, then the rules it rests on; each runs the example's levels
// as the start does.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Where Scenes.Player puts the player, and where PlayerGameplay sends it back.
	/// </summary>
	static readonly Vector3 Spawn = new Vector3(-300, 8, 0);

	/// <summary>
	/// Looked up on each use, as every Load builds a new player.
	/// </summary>
	static Transform Player => GameObject.Find("Player").transform;

	/// <summary>
	/// Engine.Start builds the level but runs no frame, so Awake and Start come with the first of
	/// these frames, and seconds 0 leaves even those unrun. The mouse is moved clear first, so the
	/// lens reveals nothing as the level starts.
	/// </summary>
	static void Load(int level, float seconds = 0.1f) {
		Scenes.Register();
		Engine.Start(level);
		Mouse(-250, 300);
		Run(seconds);
	}

	static void Run(float seconds) {
		// 0.1 s rounds to 6 frames of 1/60 s.
		for(int frames = (int)MathF.Round(seconds * 60); frames > 0; frames--) Engine.Frame();
	}

	static void RunUntil(Func<bool> done) {
		// At most 600 frames, 10 s, so a state that is never reached still ends the loop; the
		// asserts after it catch that.
		for(int frames = 0; frames < 600 && !done(); frames++) Engine.Frame();
	}

	static T Find<T>() where T : Component => (T)Object.FindObjectOfType(typeof(T));

	// The example's camera stands at (0, 240), so a world point is (x + 320, y) on the screen.
	// (-250, 300) is clear of everything.
	static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x + 320, y, 0);
	static void MouseOn(Component c) => Mouse(c.transform.position.x, c.transform.position.y);
	static void Put(Component c, float x, float y) => c.transform.position = new Vector3(x, y, 0);

	// Under the lens and out again: Hide runs on leaving.
	static void RevealAndHide(Component c) {
		MouseOn(c);
		Run(0.1f);
		Mouse(-250, 300);
		Run(0.1f);
	}

	/// <summary>
	/// True only while both the light and the dark sprite play the clip.
	/// </summary>
	static bool Playing(PlayerAnimator animator, string clip) =>
		animator.LightSprite.IsPlaying(clip) && animator.DarkSprite.IsPlaying(clip);

	static void AssertPutBack(string clip) {
		// null passes only where no clip has played since Engine.Start cleared LastPlayed.
		Assert.Equal(clip, AudioSource.LastPlayed);
		Assert.Equal(Spawn, Player.position);
	}

	// Half dark after half of the one-second fade, then the next level.
	static void AssertFadesToTheNextLevel() {
		int level = Application.loadedLevel;
		Run(0.5f);
		// Single also shows that only one overlay is drawn.
		Assert.InRange(Overlays().Single(), 0.45f, 0.55f);
		Assert.Equal(level, Application.loadedLevel);
		// 1.1 s in all: past the one-second fade, and the next level is loaded.
		Run(0.6f);
		Assert.Equal(level + 1, Application.loadedLevel);
	}

	static float[] Overlays() => Engine.Drawn.Where(d => d.Shape == "Texture").Select(d => d.Color.a).ToArray();

	static StringWriter CaptureLog() {
		StringWriter log = new StringWriter();
		// Debug.Log writes to Console here, so each call starts a fresh capture of what follows;
		// the old writer is not restored.
		Console.SetOut(log);
		return log;
	}

	[Fact]
	public void Lens_FollowsTheMouse_ClosesWhileAShrinkerIsRegistered_AndOpensWithNone() {
		Load(1);
		SeeingGlass lens = SeeingGlass.Instance;
		// Mouse(-250, 300) is screen pixel (70, 300), which the camera at (0, 240) maps back to
		// world (-250, 300).
		Assert.Equal(new Vector3(-250, 300, 0), lens.transform.position);
		// The bridge serves only as an Obstacle to register; nothing is revealed.
		Obstacle shrinker = Find<Bridge>();
		lens.AddShrinker(shrinker);
		lens.AddShrinker(shrinker);
		Run(1);
		// 64, less 32 units a second for 1 s.
		Assert.Equal(32, lens.Radius, 2);
		Run(1);
		// Another second would give 0, but the radius stops at MinRadius.
		Assert.Equal(16, lens.Radius);
		// Added twice, it counts once: one removal opens the lens again.
		lens.RemoveShrinker(shrinker);
		Run(2);
		// From 16 back to 64 takes 1.5 s, so 2 s is enough.
		Assert.Equal(64, lens.Radius);
	}

	[Fact]
	public void Obstacle_RevealedWithinTheRadius_HiddenBeyondIt_OnLeaving_AndBelowItsMinimumLens() {
		Load(1);
		// A bare Obstacle at (-200, 300), away from the level's objects, only logs for Reveal and
		// Hide.
		Obstacle plain = Scenes.Box("Plain", -200, 300, 16, 16).AddComponent<Obstacle>();
		StringWriter log = CaptureLog();
		MouseOn(plain);
		Run(0.1f);
		Assert.Contains("No Reveal behavior on this Obstacle: Plain", log.ToString());
		Assert.DoesNotContain("No Hide", log.ToString());

		log = CaptureLog();
		// 300 units off: out of the lens's trigger, so Hide runs as it leaves.
		Mouse(100, 300);
		Run(0.1f);
		Assert.EndsWith("No Hide behavior on this Obstacle: Plain", log.ToString().Trim());

		// 70 units off: still in the lens's trigger, but beyond its radius of 64.
		log = CaptureLog();
		Mouse(-130, 300);
		Run(0.1f);
		Assert.Contains("No Hide", log.ToString());
		Assert.DoesNotContain("No Reveal", log.ToString());

		log = CaptureLog();
		// A lens of 64 is below this minimum of 65, so the obstacle is not revealed.
		plain.MinLensSizeForActivate = 65;
		MouseOn(plain);
		Run(0.1f);
		Assert.DoesNotContain("No Reveal", log.ToString());
	}

	[Fact]
	public void Bridge_IsSolidOnTheDefaultLayerWhileRevealed() {
		Load(1);
		Bridge bridge = Find<Bridge>();
		MouseOn(bridge);
		Run(0.1f);
		// The bridge spans x 4 to 36, so this line along its middle hits it only once it is on
		// layer 0.
		Assert.True(Physics.Linecast(new Vector3(0, 4, 0), new Vector3(40, 4, 0), out RaycastHit hit, Scenes.Solid));
		Assert.Same(bridge.collider, hit.collider);
		Mouse(-250, 300);
		Run(0.1f);
		Assert.Equal(Scenes.LensLayer, bridge.gameObject.layer);
	}

	[Fact]
	public void DisappearingWall_LeavesTheDefaultLayerWhileRevealed() {
		Load(1);
		DisappearingWall wall = Find<DisappearingWall>();
		MouseOn(wall);
		Run(0.1f);
		// Revealed, the wall leaves layer 0 for LensLayer, so casts with Solid pass through it.
		Assert.Equal(Scenes.LensLayer, wall.gameObject.layer);
		Mouse(-250, 300);
		Run(0.1f);
		Assert.Equal(0, wall.gameObject.layer);
	}

	[Fact]
	public void GroundEnemy_WalksTurnsShortOfAWall_AndOnceHiddenKillsThePlayer() {
		Load(1);
		GroundEnemy walker = Find<GroundEnemy>();
		float x = walker.transform.position.x;
		Run(1);
		// Walks left at WalkSpeed 30: 30 units in 1 s.
		Assert.Equal(x - 30, walker.transform.position.x, 2);
		RunUntil(() => walker.direction == 1);
		// The wall's face is at x -196.
		Assert.Equal(-188, walker.transform.position.x, 2);
		// -188 is 8 past that face, half the walker's 16-unit width; facing right shows as a
		// localScale.x of -1 on both sprites.
		Assert.Equal(-1, walker.DarkSprite.transform.localScale.x);
		Assert.Equal(-1, walker.LightSprite.transform.localScale.x);

		// Touching it costs the player only after it has been hidden again.
		RevealAndHide(walker);
		Player.position = walker.transform.position;
		Run(0.1f);
		AssertPutBack("Enemy");
	}

	[Fact]
	public void EnemyObstacle_AfterAHide_PutsThePlayerBackWithoutASound() {
		Load(1);
		EnemyObstacle enemy = Find<EnemyObstacle>();
		RevealAndHide(enemy);
		Player.position = enemy.transform.position;
		Run(0.1f);
		// This enemy plays no clip, so LastPlayed stays null.
		AssertPutBack(null);
	}

	[Theory]
	[InlineData(typeof(GroundEnemy))]
	[InlineData(typeof(EnemyObstacle))]
	[InlineData(typeof(Bat))]
	public void RevealedEnemies_CannotKill_AndCloseTheLens(Type type) {
		Load(1);
		// Revealed for 0.2 s, the enemy is under the lens when the player reaches it.
		Component enemy = (Component)Object.FindObjectOfType(type);
		RevealAndHide(enemy);
		MouseOn(enemy);
		Run(0.2f);
		Player.position = enemy.transform.position;
		Run(0.1f);
		Assert.NotEqual(Spawn, Player.position);
		Assert.True(SeeingGlass.Instance.Radius < 64);
	}

	[Fact]
	public void Bat_PatrolsAtItsRoundedHeight_TurnsAtAWall_FacingTheWayItFlies() {
		// No frame runs before Put, so the bat's first frame sees 60.4, which PatrolAltitude
		// rounds to 60.
		Load(1, 0);
		Bat bat = Find<Bat>();
		Put(bat, 150, 60.4f);
		Run(0.1f);
		Assert.Equal(60, bat.PatrolAltitude);
		Assert.Equal(1, bat.LightSprite_Red.transform.localScale.x);
		// It flies left, and turns 8 units short of the wall's face at x 64.
		RunUntil(() => bat.LightSprite_Red.transform.localScale.x == -1);
		// The face at 64 plus 8 makes 72; the range leaves room for the last steps of 1/3 unit a
		// frame at 20 a second.
		Assert.InRange(bat.transform.position.x, 72, 74);
		Assert.Equal(60, bat.transform.position.y, 2);
	}

	[Fact]
	public void Bat_ChasesThePlayerOutOfTheSpawnZone_GivesUpFarAway_KillsOnTouch_AndFleesWhenRevealed() {
		Load(1);
		Bat bat = Find<Bat>();
		// Between the radii it patrols; closer, it chases and stops 8 short of the wall at x 64.
		Put(Player, 30, 8);
		// The player at (30, 8) is about 131 from the bat at (150, 60), between AggroRadius 100
		// and AbandonRadius 150.
		Run(0.3f);
		Assert.Equal(60, bat.transform.position.y, 2);
		Run(3);
		Assert.Equal(72, bat.transform.position.x, 2);
		// Beyond AbandonRadius it gives up and climbs back to its patrol height.
		Put(Player, -150, 8);
		Run(3);
		Assert.Equal(60, bat.transform.position.y, 2);
		// Back within AggroRadius of the bat, which has returned to 60; the chase ends in contact,
		// and the player is put back with the Enemy clip.
		Put(Player, 100, 8);
		RunUntil(() => AudioSource.LastPlayed != null);
		AssertPutBack("Enemy");

		// The player is now at its spawn, inside the spawn zone, so the bat, about 72 away, does
		// not chase and keeps its height.
		Put(bat, -250, 60);
		Run(0.5f);
		Assert.Equal(60, bat.transform.position.y, 2);

		Put(bat, 150, 60);
		Put(Player, 110, 8);
		Run(0.2f);
		MouseOn(bat);
		// Measured once the lens is on the bat; revealed, the bat must move away.
		float distance = Vector3.Distance(bat.transform.position, Player.position);
		Run(0.3f);
		Assert.True(Vector3.Distance(bat.transform.position, Player.position) > distance);
	}

	[Fact]
	public void Bat_Extinguished_TurnsBlue_SpawnsSteam_AndRechargesAtItsAltitude() {
		Load(1);
		Bat bat = Find<Bat>();
		// SendMessage calls Extinguish at once, so the asserts below need no frame.
		bat.gameObject.SendMessage("Extinguish");
		Assert.False(bat.LightSprite_Red.renderer.enabled);
		Assert.True(bat.LightSprite_Blue.renderer.enabled);
		Assert.False(bat.FireEmitter.emit);
		Assert.Equal(bat.FireEmitter.transform.position, GameObject.Find("Steam(Clone)").transform.position);
		// Climbing from 60 at FlySpeedRegular 20 gives 80 after this second.
		Run(1);
		// It climbs towards RechargeAlitude at FlySpeedRegular.
		Assert.Equal(80, bat.transform.position.y, 1);
		Run(1.9f);
		// 2.9 s in, still not red; by 3.1 s, past RechargeTime 3, red again.
		Assert.False(bat.LightSprite_Red.renderer.enabled);
		Run(0.2f);
		Assert.True(bat.LightSprite_Red.renderer.enabled);
	}

	[Fact]
	public void FireWall_BurnsThePlayer_UnlessRevealedOrPutOut_EvenAfterAHide() {
		Load(1);
		FireWall fire = Find<FireWall>();
		// (220, 16) is the fire wall's centre.
		Put(Player, 220, 16);
		Run(0.1f);
		AssertPutBack("Fire");

		// Cleared, so that a burn would show as a clip again.
		AudioSource.LastPlayed = null;
		MouseOn(fire);
		Run(0.1f);
		Assert.Equal(Scenes.LensLayer, fire.gameObject.layer);
		Put(Player, 220, 16);
		Run(0.1f);
		Assert.Null(AudioSource.LastPlayed);

		Put(Player, -300, 8);
		fire.gameObject.SendMessage("Extinguish");
		// 8 above the wall's centre and at z -8, a spot the raincloud test tells apart from the
		// bat's steam.
		Assert.Equal(new Vector3(220, 24, -8), GameObject.Find("Steam(Clone)").transform.position);
		Assert.False(fire.FireParticles.GetComponent<ParticleSystem>().enableEmission);
		// Once put out, the wall stays harmless even after the lens passes over it and away.
		RevealAndHide(fire);
		Put(Player, 220, 16);
		Run(0.1f);
		Assert.Null(AudioSource.LastPlayed);
	}

	[Fact]
	public void Raincloud_RainsHarderOverTime_PutsOutItsFireOnce_ReachesBatsBelow_AndDriesUpWhenHidden() {
		Load(1);
		Raincloud cloud = Find<Raincloud>();
		ParticleEmitter rain = cloud.RainFX.GetComponent<ParticleEmitter>();
		Bat bat = Find<Bat>();
		MouseOn(cloud);
		// 0.05 s: 3 frames of rain, still weak.
		Run(0.05f);
		// At low power the rain falls short of a bat 100 units below.
		Put(bat, 220, 60);
		Run(0.05f);
		Assert.True(bat.LightSprite_Red.renderer.enabled);
		Run(0.4f);
		// Half of TimeForMaxRain 1 gives about a quarter of the full 100.
		Assert.InRange(rain.maxEmission, 23, 27);
		Run(0.6f);
		Assert.Equal(100, rain.maxEmission);
		// Put back at 60, as the bat has had about a second to fly off.
		Put(bat, 220, 60);
		Run(0.05f);
		Assert.False(bat.LightSprite_Red.renderer.enabled);
		// ExtinguishDelay after full power, its fire is put out, once.
		Run(2.1f);
		// z -8 picks out the fire wall's steam; a bat's steam is cloned at its fire emitter, at z
		// 0.
		Assert.Single(Engine.Scene, g => g.name == "Steam(Clone)" && g.transform.position.z == -8);

		Mouse(-250, 300);
		// Hidden, the cloud keeps raining for about 1 s, then stops with an emission of 0.
		Run(0.9f);
		Assert.True(rain.emit);
		Run(0.2f);
		Assert.False(rain.emit);
		Assert.Equal(0, rain.maxEmission);
	}

	[Fact]
	public void Player_WalksAndJumps_WithItsAnimationsAndFacing_StopsThem_AndGrowsUp() {
		Load(1);
		PlayerAnimator animator = Find<PlayerAnimator>();
		tk2dAnimatedSprite light = animator.LightSprite, dark = animator.DarkSprite;
		Assert.True(Playing(animator, "Idle"));
		Input.Hold(KeyCode.RightArrow);
		// Holding RightArrow makes GetAxisRaw 1, so the controller walks right.
		Run(0.5f);
		Assert.True(Playing(animator, "Walk"));
		Assert.Equal(1, light.transform.localScale.x);
		Assert.Equal(1, dark.transform.localScale.x);
		Input.Release(KeyCode.RightArrow);
		Input.Press(KeyCode.Space);
		Run(0.1f);
		Assert.True(Playing(animator, "Jump"));
		// A jump at 200 up against gravity 600 lasts 2 × 200 / 600 ≈ 0.67 s, so 1 s later it has
		// landed.
		Run(1);
		Assert.True(Playing(animator, "Idle"));

		Input.Hold(KeyCode.LeftArrow);
		Run(0.1f);
		Assert.Equal(-1, dark.transform.localScale.x);
		animator.StopAnimations();
		// StopAnimations leaves neither sprite playing, and facing no longer follows the input, as
		// the -1 below shows.
		Assert.False(light.IsPlaying("Walk") || dark.IsPlaying("Walk") || light.IsPlaying("Idle"));
		Input.Release(KeyCode.LeftArrow);
		Input.Hold(KeyCode.RightArrow);
		Run(0.1f);
		Assert.Equal(-1, dark.transform.localScale.x);

		Vector3 lightAt = light.transform.position;
		animator.Adult();
		Assert.True(light.IsPlaying("Adult"));
		Assert.False(dark.IsPlaying("Adult"));
		Assert.Equal(-1, light.transform.localScale.x);
		// Adult plays on the light sprite only and lifts it 1 unit, and that sprite keeps facing
		// -1.
		Assert.Equal(lightAt + new Vector3(0, 1, 0), light.transform.position);
	}

	[Fact]
	public void PlayerGameplay_RespawnsWhereTheLevelStarted_KnowsItsSpawnZone_AndPlaysClips() {
		Load(1);
		PlayerGameplay gameplay = PlayerGameplay.Instance;
		Put(gameplay, -236, 8);
		// (-236, 8) is 64 from the spawn at (-300, 8), not beyond SpawnZoneRadius 64; at -235 it
		// is 65.
		Assert.False(gameplay.CheckOutOfSpawnZone());
		Put(gameplay, -235, 8);
		Assert.True(gameplay.CheckOutOfSpawnZone());
		gameplay.Respawn();
		Assert.Equal(Spawn, Player.position);
		gameplay.GetComponent<PlayerAudio>().PlayClip("Fire");
		Assert.Equal("Fire", AudioSource.LastPlayed);
	}

	[Fact]
	public void Goal_FadesToBlackAndLoadsTheNextLevel_ButOnTheLastOnlyPlaysItsSound() {
		// 1.1 s lets the one-second fade-in end, so no overlay is left drawn.
		Load(2, 1.1f);
		Put(Player, 300, 16);
		Run(2);
		Assert.Equal("Goal", AudioSource.LastPlayed);
		// On the last level the goal loads nothing and draws no fade.
		Assert.Empty(Overlays());
		Assert.Equal(2, Application.loadedLevel);

		Load(1, 1.1f);
		Put(Player, 300, 16);
		AssertFadesToTheNextLevel();
		Assert.Equal("Goal", AudioSource.LastPlayed);
	}

	[Fact]
	public void CastleEasterEgg_SolvedByAPlayerOnTheGround_NotInTheAir() {
		Load(2);
		CastleEasterEgg castle = Find<CastleEasterEgg>();
		// Pressed before the move, so the player is still airborne when it first overlaps the
		// castle.
		Input.Press(KeyCode.Space);
		Run(0.1f);
		Put(Player, 0, 40);
		Run(0.2f);
		Assert.False(castle.Fireworks.activeSelf);

		RunUntil(() => castle.Fireworks.activeSelf);
		Assert.Equal("Goal", AudioSource.LastPlayed);
		Assert.False(castle.collider.enabled);
		Run(1);
		// The flag comes down about 12 in the first second and rests at -2.
		Assert.Equal(30 - 12, castle.Flag.transform.localPosition.y, 0);
		Run(2);
		Assert.Equal(-2, castle.Flag.transform.localPosition.y);
	}

	[Fact]
	public void ClickToBegin_LoadsLevelOneAfterTheFade_OnlyWithTheLensOnTheButton() {
		Load(0, 1.1f);
		Input.Press(KeyCode.Mouse0);
		Run(0.1f);
		// A click with the lens away from the button plays nothing.
		Assert.Null(AudioSource.LastPlayed);

		MouseOn(Find<ClickToBegin>());
		Run(0.1f);
		Input.Press(KeyCode.Mouse0);
		AssertFadesToTheNextLevel();
		Assert.Equal("Click", AudioSource.LastPlayed);
	}

	[Fact]
	public void Esc_GoesBackToTheTitle_ThenQuits_ButNotInAWebPlayer() {
		Load(1);
		Application.isWebPlayer = true;
		Input.Press(KeyCode.Escape);
		Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Application.isWebPlayer = false;
		Input.Press(KeyCode.Escape);
		Run(0.1f);
		// Esc on a level goes back to the title; Esc on the title quits.
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Engine.HasQuit);
		Input.Press(KeyCode.Escape);
		Run(0.1f);
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void ScreenFader_FadesInEachLevel_DrawsOnlyAboveZero_AndFollowsTheEditorKeys() {
		Load(1, 0.5f);
		Assert.InRange(Overlays().Single(), 0.45f, 0.55f);

		// F in the middle of the fade-in: the fade-out, of 0.5 s here, takes over.
		ScreenFader.Instance.T_FADE_OUT = 0.5f;
		Application.isEditor = true;
		Input.Press(KeyCode.F);
		Run(0.25f);
		Assert.InRange(Overlays().Single(), 0.45f, 0.55f);
		Run(0.3f);
		Assert.Equal(1, Overlays().Single());
		Input.Hold(KeyCode.LeftShift);
		Input.Press(KeyCode.F);
		Run(0.25f);
		// Shift+F fades back in: a quarter of the one-second fade-in takes about 0.25 off the full
		// 1.
		Assert.InRange(Overlays().Single(), 0.7f, 0.8f);
		Run(1);
		// Fully faded in, the fader draws no texture at all.
		Assert.Empty(Overlays());
	}

	[Fact]
	public void ScreenFlasher_RisesAndFalls_AndRestartsOnANewFlash() {
		// 1.1 s first, so the fade-in is over and the one overlay is the flasher's.
		Load(1, 1.1f);
		Application.isEditor = true;
		Input.Press(KeyCode.K);
		Run(0.3f);
		// 0.1 s up to the FadeColor's alpha of 1, then 0.2 s of the 0.4 s fall leaves 0.5.
		Assert.Equal(0.5, Overlays().Single(), 2);
		Find<ScreenFlasher>().Flash();
		Run(0.05f);
		Assert.Equal(0.67, Overlays().Single(), 2);
		Run(0.5f);
		Assert.Empty(Overlays());
	}

	[Fact]
	public void Gizmos_ColliderBoundsAndTheFloorLine_InTheEditor() {
		Load(1);
		GameObject sphere = new GameObject("Sphere");
		sphere.transform.position = new Vector3(1, 2, 3);
		sphere.AddComponent<SphereCollider>().radius = 5;
		DrawColliderBounds round = sphere.AddComponent<DrawColliderBounds>();
		round.DRAW_GIZMOS = true;
		round.color = new Color(0, 1, 0, 1);
		Scenes.Box("Box", 10, 20, 4, 6).AddComponent<DrawColliderBounds>().DRAW_GIZMOS = true;
		Scenes.Box("Off", 50, 50, 2, 2).AddComponent<DrawColliderBounds>();
		DrawColliderBounds bare = new GameObject("Bare").AddComponent<DrawColliderBounds>();
		GizmoDrawer floor = new GameObject("Floor").AddComponent<GizmoDrawer>();
		floor.transform.position = new Vector3(7, 9, 4);
		floor.LineColor = new Color(1, 0, 0, 1);
		Application.isEditor = true;
		Run(1 / 60f);
		// Radius 5 is recorded as (5, 5, 5); the box keeps Scenes.Box's depth of 16 and the
		// default colour black.
		Assert.Contains(new Drawing("WireSphere", new Vector3(1, 2, 3), new Vector3(5, 5, 5), round.color), Engine.Drawn);
		Assert.Contains(new Drawing("WireCube", new Vector3(10, 20, 0), new Vector3(4, 6, 16), Color.black), Engine.Drawn);
		// The line runs from x -320 to 320 at y 0 and at the floor object's z of 4.
		Assert.Contains(new Drawing("Line", new Vector3(-320, 0, 4), new Vector3(320, 0, 4), floor.LineColor), Engine.Drawn);
		// Three in all: Off has DRAW_GIZMOS unset and Bare has no collider.
		Assert.Equal(3, Engine.Drawn.Count(d => d.Shape != "Texture"));
		// Bare, which has no collider, reads as destroyed by the end of the frame.
		Assert.False(bare);
	}

	[Fact]
	public void Singleton_FindsAndKeepsTheOneInTheScene_OrLogsAnErrorAndGivesNull() {
		Load(1);
		ScreenFader fader = ScreenFader.Instance;
		Assert.Same(Find<ScreenFader>(), fader);
		Load(0);
		// After a reload Instance gives the new level's fader, not the one it kept before.
		Assert.NotSame(fader, ScreenFader.Instance);
		StringWriter log = CaptureLog();
		// The title level has no flasher.
		Assert.Null(ScreenFlasher.Instance);
		Assert.Contains("Error: An instance of ScreenFlasher is needed in the scene, but there is none.", log.ToString());
	}
}
