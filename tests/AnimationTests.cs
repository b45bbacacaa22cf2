/*
 * Builds small scenes of named GameObjects through Engine.Load and lets the game's own scripts
 * animate them. After set amounts of time it reads positions, rotations, scales, colours and
 * renderer states back by object name. The one-line helpers look each object up again with
 * GameObject.Find on every read, so every reading reflects the scene at that moment. The last test
 * adds values with Swing, then calls Watch to sample them after every 1/30 s frame. It checks all
 * the recorded ranges only at its end, so each Swing call must come before the Watch calls it
 * should cover.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 22, 26, 33, 37, 38: what iTween animates through the game's own scripts, read at chosen times.
public class AnimationTests : HostTest {

	/// <summary>
	/// The player is an OVRCameraRig with a Rigidbody and BoxCollider, tagged "Player"; the
	/// untagged "Bullet" in the trigger test plays the stranger.
	/// </summary>
	static GameObject Player () { GameObject player = Make("OVRCameraRig", typeof(Rigidbody), typeof(BoxCollider)); player.tag = "Player"; return player; }
	/// <summary>
	/// Moves who onto the trigger's position, so every trigger placed at that same point is entered
	/// by the one call.
	/// </summary>
	static void Enter (string trigger, GameObject who) { Walk(who, P(trigger)); }
	static GameObject Find (string name) { return GameObject.Find(name); }
	static Transform T (string name) { return Find(name).transform; }
	static Vector3 P (string name) { return T(name).position; }
	static GameObject At (GameObject go, float x, float y, float z) { go.transform.position = new Vector3(x, y, z); return go; }
	/// <summary>
	/// Heading in the XZ plane in degrees, from atan2(x, z) of the forward vector: forward (0,0,1)
	/// gives 0, (1,0,0) gives 90, (-1,0,0) gives -90, so results lie in -180..180.
	/// </summary>
	static float Yaw (string name) { Vector3 f = T(name).forward; return (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg; }
	/// <summary>
	/// Folds Unity's 0..360 Euler angles into -180..180: 350 gives -10, 90 stays 90.
	/// </summary>
	static float Signed (float angle) { return angle > 180f ? angle - 360f : angle; }
	/// <summary>
	/// Signed roll, so a door swinging the other way reads -118.8 rather than 241.2.
	/// </summary>
	static float Z (string name) { return Signed(T(name).eulerAngles.z); }
	static Color Tint (string name) { return Find(name).GetComponent<Renderer>().material.color; }
	static bool Shown (string name) { return Find(name).GetComponent<Renderer>().enabled; }
	/// <summary>
	/// Inclusive band of ±within around expected, 0.01 by default.
	/// </summary>
	static void Near (float expected, float actual, float within = 0.01f) { Assert.InRange(actual, expected - within, expected + within); }
	/// <summary>
	/// Vectors must lie less than 0.001 apart; the failure message shows both.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.001f, expected + " != " + actual); }

	// Job 22: each cube starts at random along its own axis, flies in, flies back to the wall, then shrinks away.
	[Fact]
	public void Cinematic1CubesScatterFlyInFlyBackAndShrinkAway () {
		// Cubes 0 and 1 travel along x, 2 and 3 along y, 4 and 5 along z; the even cube of each
		// pair starts on the positive side, the odd one on the negative side.
		Vector3[] starts = { new Vector3(30, 5, 10), new Vector3(-6, 5, 10), new Vector3(5, 30, 10), new Vector3(5, -6, 10), new Vector3(5, 5, 28), new Vector3(5, 5, -4) };
		// Each entry is the low end of a window on the cube's own axis: scattered windows are 50
		// wide (cube 0 in 30..80, cube 1 in -56..-6), flownIn windows 1.2 wide, back windows
		// ±0.01.
		float[] scattered = { 30, -56, 30, -56, 30, -56 }, flownIn = { 22.8f, 0, 22.8f, 0, 20.8f, 0 }, back = { 24, 0, 24, 0, 22, 0 };
		Engine.Load("Cinematic1", () => {
			for(int i = 0; i < 6; i++) Make("Cube" + i, typeof(Cinematic1)).transform.position = starts[i];
		});
		// Checks cube i lies between from and to on its axis; gives its scale.
		Func<int, float, float, float> along = (i, from, to) => {
			Vector3 p = P("Cube" + i);
			// Index picks the axis: i = 3 reads p.y, i = 5 reads p.z.
			Assert.InRange(i < 2 ? p.x : i < 4 ? p.y : p.z, from, to);
			return T("Cube" + i).localScale.x;
		};
		// At load time every cube still has scale 1.
		for(int i = 0; i < 6; i++) Near(1f, along(i, scattered[i], scattered[i] + 50));
		Engine.Run(17f);
		// Seventeen seconds in, every cube has doubled to scale 2.
		for(int i = 0; i < 6; i++) Near(2f, along(i, flownIn[i], flownIn[i] + 1.2f));
		Engine.Run(35f);
		for(int i = 0; i < 6; i++) Near(2f, along(i, back[i] - 0.01f, back[i] + 0.01f));
		Engine.Run(6f);
		// Six seconds after reaching the wall, every cube has shrunk to zero.
		for(int i = 0; i < 6; i++) Near(Vector3.zero, T("Cube" + i).localScale);
	}

	// Job 26: the Level17 table drops into place, then its bands widen one after the other.
	[Fact]
	public void HighScoreTableDropsInThenItsBandsWidenInTurn () {
		Engine.Load("Level17", () => {
			// The table starts at (1, 10, 2); only its y changes as it drops.
			HighScoreLevel17 table = At(Make("HighScore", typeof(HighScoreLevel17)), 1, 10, 2).GetComponent<HighScoreLevel17>();
			for(int i = 0; i < 5; i++){
				table.Scores[i] = Make("Score" + i, typeof(Text)); table.Numeros[i] = Make("Numero" + i);
				// Every band starts with zero width on x.
				table.Bandes[i] = Make("Bande" + i); table.Bandes[i].transform.localScale = new Vector3(0, 1, 1);
			}
		});
		Engine.Run(1.3f);
		// At 1.3 s the table is still on its way between y 10 and its resting height of -4.61.
		Assert.InRange(P("HighScore").y, -4.6f, 9f);
		Engine.Run(0.7f);
		// At 2 s the first band has reached its full width while the last has not started, which
		// shows the bands widen in turn.
		Near(0.2902764f, T("Bande0").localScale.x);
		Near(0f, T("Bande4").localScale.x);
		Engine.Run(0.8f);
		// At 2.8 s the table rests at y -4.61 with x and z unchanged, and every band is at full
		// width.
		Near(new Vector3(1, -4.61f, 2), P("HighScore"));
		for(int i = 0; i < 5; i++) Near(new Vector3(0.2902764f, 1, 1), T("Bande" + i).localScale);
	}

	// Job 33: each checkpoint turns green with its light; the first four open doors 1 and 2, the last two doors 3 and 4, each pair once.
	[Fact]
	public void CheckpointsTurnGreenAndOpenTheirDoorsOnceAllAreReached () {
		GameObject player = null;
		Engine.Load("Level", () => {
			player = Player();
			for(int i = 1; i <= 6; i++){
				// Checkpoint i sits at z = 10·i, so each Enter reaches only one checkpoint.
				Trigger(Make("CheckPoint" + i, typeof(MeshRenderer), typeof(AudioSource), typeof(CheckPoint)), 0, 0, 10 * i);
				Make("Voyant" + i, typeof(MeshRenderer));
			}
			for(int i = 1; i <= 4; i++) Make("Door" + i);
		});
		Engine.Step(0.1f);
		// CheckPoint4 is left out, so the first group of four is incomplete.
		foreach(int i in new int[] { 1, 2, 3, 5 }) Enter("CheckPoint" + i, player);
		Engine.Run(1f);
		// Both a checkpoint and the light of another checkpoint (Voyant5) turn pure green.
		Assert.True(Tint("CheckPoint1") == new Color(0, 1, 0) && Tint("Voyant5") == new Color(0, 1, 0));
		// With three of the first four reached, no door has rotated.
		for(int i = 1; i <= 4; i++) Assert.Equal(Quaternion.identity, T("Door" + i).rotation);
		Enter("CheckPoint4", player);
		Engine.Run(0.3f);
		// 0.3 s after the fourth checkpoint, doors 1 and 2 are midway (about ±89.1 degrees, ±0.5)
		// towards their final ±118.8.
		Near(89.1f, Z("Door1"), 0.5f);
		Near(-89.1f, Z("Door2"), 0.5f);
		Engine.Run(0.5f);
		Near(118.8f, Z("Door1"));
		Near(-118.8f, Z("Door2"));
		// The last of the final pair: doors 3 and 4 open.
		Enter("CheckPoint6", player);
		Engine.Run(1f);
		Near(118.8f, Z("Door3"));
		Near(-118.8f, Z("Door4"));
		// Door 1 still reads 118.8, so completing the second group did not turn it again.
		Near(118.8f, Z("Door1"));
	}

	// Job 33: the player (only) slides parts into place in turn, shows or hides parts, moves the ball or itself, flickers a corridor.
	// Triggers that lie in one place are entered at once.
	[Fact]
	public void TriggersMoveShowAndHideLevelPartsForThePlayerOnly () {
		GameObject player = null, stranger = null, tiges = null;
		Ballestrigger balles = null; Corridor corridor = null;
		Engine.Load("Level", () => {
			// The stranger has a Rigidbody and a collider like the player but no Player tag, and
			// starts at z -20, away from every trigger.
			player = Player(); stranger = At(Make("Bullet", typeof(Rigidbody), typeof(BoxCollider)), 0, 0, -20);
			// Grille, bloc, door and pic triggers all sit at z 10 and are entered together.
			GrilleTrigger grilles = Trigger(Make("GrilleTrigger", typeof(GrilleTrigger)), 0, 0, 10).GetComponent<GrilleTrigger>();
			BlocTrigger blocs = Trigger(Make("BlocTrigger", typeof(BlocTrigger)), 0, 0, 10).GetComponent<BlocTrigger>();
			DoorTrigger doors = Trigger(Make("DoorTrigger", typeof(DoorTrigger)), 0, 0, 10).GetComponent<DoorTrigger>();
			Trigger(Make("PicTrigger", typeof(PicTrigger)), 0, 0, 10).GetComponent<PicTrigger>().Pics = Make("Pics");
			balles = Trigger(Make("TriggerBalles1", typeof(Ballestrigger)), 0, 0, 40).GetComponent<Ballestrigger>();
			for(int i = 0; i < 3; i++) grilles.Grille[i] = Make("Grille" + i);
			for(int i = 0; i < 20; i++) blocs.Bloc[i] = Make("Bloc" + i);
			for(int i = 0; i < 8; i++) doors.Doors[i] = Make("Porte" + i);
			// The balls start hidden so the ball trigger's effect can be seen.
			for(int i = 0; i < 10; i++){ balles.Balles[i] = Make("Balle" + i); balles.Balles[i].SetActive(false); }
			tiges = Make("Tiges"); tiges.SetActive(false);
			// The show trigger sits at z 20 and the hide trigger at z 30, both driving the same
			// Tiges object.
			Trigger(Make("ShowTigesTrigger", typeof(TigeTrigger)), 0, 0, 20).GetComponent<TigeTrigger>().Tiges = tiges;
			Trigger(Make("HideTigesTrigger", typeof(TigeTrigger)), 0, 0, 30).GetComponent<TigeTrigger>().Tiges = tiges;
			Make("Ball"); Trigger(Make("Trigger2", typeof(Ball)), 0, 0, 50);
			Trigger(Make("East", typeof(Sides)), 0, 0, 60); Trigger(Make("North", typeof(Sides)), 0, 0, 60);
			// Both false walls sit at z 70 with their renderers off.
			Trigger(Make("FauxMur", typeof(MeshRenderer), typeof(FauxMurs)), 0, 0, 70).GetComponent<Renderer>().enabled = false;
			Trigger(Make("FauxMurSpecial", typeof(MeshRenderer), typeof(FauxMursSpecial)), 0, 0, 70).GetComponent<Renderer>().enabled = false;
			corridor = Trigger(Make("TriggerCorridor1", typeof(Corridor)), 0, 0, 90).GetComponent<Corridor>();
			corridor.Corridor1 = Make("Corridor1"); corridor.Corridor2 = Make("Corridor2");
		});
		Engine.Step(0.1f);
		// The stranger entering the show trigger leaves Tiges hidden.
		Enter("ShowTigesTrigger", stranger);
		Assert.False(tiges.activeSelf);
		Enter("GrilleTrigger", player); // with BlocTrigger, DoorTrigger and PicTrigger
		// At 0.6 s the pics, grilles and blocs are partway up.
		Engine.Run(0.6f);
		Near(1.6f, P("Pics").y, 0.05f);
		Near(1.02f, P("Grille0").y, 0.05f);
		Near(0f, P("Grille2").y + P("Bloc19").y);
		// At 3.1 s every part has reached its end position.
		Engine.Run(2.5f);
		Near(4f, P("Pics").y);
		Near(new Vector3(24.83f, 0, 0), P("Porte7"));
		Near(4.09f, P("Grille2").y);
		Near(1.278114f, P("Bloc19").y);
		Enter("ShowTigesTrigger", player);
		Assert.True(tiges.activeSelf);
		Enter("HideTigesTrigger", player);
		Assert.False(tiges.activeSelf);
		Enter("TriggerBalles1", player);
		// The ball trigger shows some balls but not all: index 2 is active, index 3 still hidden.
		Assert.True(balles.Balles[2].activeSelf && !balles.Balles[3].activeSelf);
		Enter("Trigger2", player);
		// The ball is moved to a fixed point, not one relative to the trigger.
		Near(new Vector3(-58.26f, -11.32f, 204.9f), P("Ball"));
		Enter("East", player); // and North
		// With East and North entered together, the player ends up 19 along x and -19 along z from
		// East's position.
		Near(P("East") + new Vector3(19, 0, -19), player.transform.position);
		Enter("FauxMur", player); // and FauxMurSpecial
		Assert.True(Shown("FauxMur") && Shown("FauxMurSpecial"));
		// Walking to z 80, off the false-wall triggers at z 70, hides both walls again.
		Walk(player, new Vector3(0, 0, 80));
		Assert.False(Shown("FauxMur") || Shown("FauxMurSpecial"));
		// Corridor1 alternates between these two positions.
		Vector3 origin = new Vector3(48.7125f, -0.8861f, 75.5499f), rest = new Vector3(3.68535f, 0.013f, 2.27618f);
		Enter("TriggerCorridor1", player);
		// 0.05 s after entering, Corridor1 is still at origin; at 0.2 s it is at rest; at 0.7 s it
		// is back at origin.
		Engine.Step(0.05f);
		Near(origin, P("Corridor1"));
		Engine.Run(0.15f);
		Near(rest, P("Corridor1"));
		Engine.Run(0.5f);
		Near(origin, P("Corridor1"));
		// The Corridor component compares equal to null here, as a destroyed UnityEngine.Object
		// does.
		Assert.True(corridor == null);
	}

	// Job 37: elements that come in (fly, pop, drop, show) and go (fade, shrink, destroy themselves) in time.
	[Fact]
	public void AppearingElementsComeAndGoInTime () {
		Engine.Load("Level1", () => {
			// Level1 starts at x 12; the later readings show it leaving that place and returning
			// to it.
			At(Make("Level1", typeof(Level1)), 12, 0, 0);
			// Level012 starts with its renderer off; TutoText's timing shows it later.
			Make("Level012", typeof(MeshRenderer), typeof(Level012)).GetComponent<Renderer>().enabled = false;
			Make<TutoText>("Tuto").Texte = Make("Text");
			foreach(Type type in new Type[] { typeof(StartDoor), typeof(SelfDestroy), typeof(DestroyParts), typeof(PersoBehavior), typeof(LogoBehavior), typeof(BoxPop) })
				Make(type.Name, type);
			// PopScore starts at zero scale so its pop-in can be measured.
			Make("PopScore", typeof(PopScore)).transform.localScale = Vector3.zero;
			Make("ImpactSmoke1", typeof(MeshRenderer), typeof(ImpactSmoke));
			// GunSmoke is made as a child of Gun; Gun's scale is read later.
			Make("GunSmoke", Make("Gun"), typeof(MeshRenderer), typeof(AudioSource), typeof(GunSmoke));
			Make("PlacementsFauxMurs", typeof(PlacementsFauxMurs)).transform.localScale = new Vector3(1, 3, 1);
		});
		GameObject text = Find("Text");
		// Text is hidden after load, so its activeSelf at 2.6 s shows that TutoText set it active.
		text.SetActive(false);
		// First reading at 0.5 s: the door, smoke, perso and faux-mur placements are
		// mid-animation, and BoxPop is already at full scale.
		Engine.Run(0.5f);
		Assert.False(Shown("Level012"));
		Assert.InRange(P("StartDoor").y, 8f, 8.5f);
		Assert.InRange(Tint("GunSmoke").a, 0.5f, 0.65f);
		Assert.InRange(T("PersoBehavior").localScale.x, 0.1f, 0.9f);
		Near(Vector3.one, T("BoxPop").localScale);
		Assert.InRange(P("PlacementsFauxMurs").y, -2f, 0f);
		// At 1.2 s Level1 sits between x 10 and 11.9, below its starting 12, on its way back.
		Engine.Run(0.7f);
		Assert.InRange(P("Level1").x, 10f, 11.9f);
		Assert.InRange(Math.Abs(Yaw("LogoBehavior")), 155f, 180f);
		// At 2.6 s every arrival has finished.
		Engine.Run(1.4f);
		Near(12f, P("Level1").x);
		Near(2f * Vector3.one, T("Level1").localScale);
		Assert.True(Shown("Level012") && text.activeSelf); // TutoText
		Near(new Vector3(0, 0, 1), T("Gun").localScale); // GunSmoke's holder
		Near(new Vector3(1, 1, 1.5f), T("LogoBehavior").localScale);
		Near(0.2113182f * Vector3.one, T("PopScore").localScale);
		// At 7 s the departures are done and GunSmoke has removed itself.
		Engine.Run(4.4f);
		Near(0f, P("StartDoor").y);
		Near(Vector3.zero, T("DestroyParts").localScale);
		Near(Vector3.zero, T("LogoBehavior").localScale);
		Assert.Null(Find("GunSmoke"));
		// At 9.9 s ImpactSmoke1 is half faded and half shrunk, and SelfDestroy still exists.
		Engine.Run(2.9f);
		Assert.InRange(Tint("ImpactSmoke1").a, 0.2f, 0.45f);
		Assert.InRange(T("ImpactSmoke1").localScale.x, 0.3f, 0.6f);
		Assert.NotNull(Find("SelfDestroy"));
		// By 10.5 s both are destroyed.
		Engine.Run(0.6f);
		Assert.True(Find("SelfDestroy") == null && Find("ImpactSmoke1") == null);
	}

	// Values watched each frame: lowest and highest allowed, least swing, lowest and highest seen.
	List<Func<float>> watched = new List<Func<float>>();
	/// <summary>
	/// Row i of seen belongs to watched[i]; indexes 0 to 2 are the limits, 3 and 4 the minimum and
	/// maximum read so far.
	/// </summary>
	List<float[]> seen = new List<float[]>();

	void Swing (Func<float> value, float lowest, float highest, float swing) {
		watched.Add(value);
		// The minimum starts at float.MaxValue and the maximum at float.MinValue, so the first
		// reading sets both.
		seen.Add(new float[] { lowest, highest, swing, float.MaxValue, float.MinValue });
	}

	void Watch (float seconds) {
		// Frames of 1/30 s; the 1e-4 margin stops rounding from adding one more frame: Watch(0.2f)
		// makes 6 steps, where t after six additions may fall just short of 0.2.
		for(float t = 0f; t < seconds - 1e-4f; t += 1f / 30f){
			Engine.Step(1f / 30f);
			for(int i = 0; i < watched.Count; i++){
				// Values are read only after each step, so the state at load time is never
				// counted.
				float v = watched[i]();
				seen[i][3] = Math.Min(seen[i][3], v); seen[i][4] = Math.Max(seen[i][4], v);
			}
		}
	}

	/// <summary>
	/// Lamps are named name + index, so Lamps("Anneau1", 2) makes Anneau10 and Anneau11; the
	/// Anneau10 read below is the first of them.
	/// </summary>
	static GameObject[] Lamps (string name, int count) {
		GameObject[] lamps = new GameObject[count];
		for(int i = 0; i < count; i++) lamps[i] = Make(name + i, typeof(MeshRenderer));
		return lamps;
	}

	// Job 38: decor that moves for ever, read at 0.2 s and 2 s, and watched for 10 s.
	[Fact]
	public void AmbientDecorSpinsSwingsAndFlashes () {
		Engine.Load("Level", () => {
			// Each script is put on an object named after its type.
			foreach(Type type in new Type[] { typeof(Light), typeof(Rotate), typeof(ShapeRotation), typeof(Floating), typeof(Lanterne), typeof(ObjetFlotte),
				typeof(Samurai), typeof(Gravity), typeof(SpaceGravtity), typeof(SpaceGravtityReverse), typeof(Laser), typeof(Lame), typeof(Stick), typeof(RemoveSmoke) })
				Make(type.Name, type);
			// The battering ram starts at z 85.4, the top end of its allowed range 67.83..85.4.
			Make("HeliceHaute", typeof(Helices)); Make("HeliceBasse", typeof(Helices)); At(Make("Belier", typeof(Belier)), 0, 0, 85.4f);
			// Each beam starts at one end of its swing range: the right one at x 9, the left one
			// at x 1.68.
			At(Make("PoutreRight", typeof(Poutre)), 9, 0, 0); At(Make("PoutreLeft", typeof(Poutre)), 1.68f, 0, 0);
			// BoxWalter starts yawed 90 degrees; it reads 10..20 at 0.2 s and 90 again at 2 s.
			Make("BoxWalter", typeof(BoxWalter)).transform.eulerAngles = new Vector3(0, 90, 0);
			// The wall at z 5 is what the Shuriken is walked into later.
			Make("Shuriken", typeof(Rigidbody), typeof(BoxCollider), typeof(Shuriken)); At(Make("Wall", typeof(BoxCollider)), 0, 0, 5);
			At(Make("Canvas"), 10, 0, 0);
			PinballLightsBehavior pinball = Make<PinballLightsBehavior>("Pinball");
			pinball.Anneaux1 = Lamps("Anneau1", 2); pinball.Anneaux2 = Lamps("Anneau2", 2); pinball.Anneaux3 = Lamps("Anneau3", 2);
			pinball.Bumper = Lamps("Bumper", 2); pinball.Stripes = Lamps("Stripe", 4);
			pinball.FlechesA = Lamps("FlecheA", 7); pinball.FlechesB = Lamps("FlecheB", 4); pinball.FlechesC = Lamps("FlecheC", 15); pinball.FlechesD = Lamps("FlecheD", 17);
		});
		// Light's z must stay within 0..120 and cover at least 110 of that range over the 10 s.
		Swing(() => P("Light").z, 0, 120, 110);
		Swing(() => P("Floating").z, -1, 1, 0.01f);
		Swing(() => P("Lanterne").z, -0.65f, 0.65f, 0.01f);
		Swing(() => P("ObjetFlotte").z, 0, 1, 0.99f);
		Swing(() => P("Samurai").y, 0, 0.4f, 0.39f);
		Swing(() => P("Laser").y, -11, 0, 10.9f);
		Swing(() => P("Belier").z, 67.83f, 85.4f, 17.5f);
		Swing(() => P("PoutreRight").x, 4.10135f, 9, 4.8f);
		Swing(() => P("PoutreLeft").x, 1.68f, 6.713654f, 5);
		Swing(() => Yaw("Lame"), 0, 162, 161);
		Swing(() => P("BoxWalter").magnitude, 0, 0.45f, 0.05f); // BoxWalter shakes
		Swing(() => Tint("Bumper0").b, 0, 1, 0.9f); // PinballLightsBehavior
		Swing(() => Tint("Stripe0").g, 0.2f, 1, 0.7f);
		Swing(() => Tint("Anneau10").r, 0, 1, 0.99f);
		Swing(() => Tint("FlecheD16").r, 0.15f, 1, 0.8f);
		// Readings at 0.2 s, then at 2 s, then after 10 s in all.
		Watch(0.2f);
		Assert.InRange(T("HeliceHaute").localEulerAngles.x, 10f, 65f);
		Assert.InRange(Signed(T("HeliceBasse").localEulerAngles.x), -65f, -10f);
		Assert.InRange(Yaw("BoxWalter"), 10f, 20f);
		// Stick's forward points along +x.
		Near(1f, T("Stick").forward.x);
		Watch(1.8f);
		Assert.InRange(P("Light").z, 100f, 119f);
		Assert.InRange(Yaw("Rotate"), 23f, 40f);
		Assert.InRange(Yaw("ShapeRotation"), 23f, 36f);
		Assert.InRange(T("SpaceGravtity").localEulerAngles.x, 12.5f, 16f);
		Assert.InRange(Signed(T("SpaceGravtityReverse").localEulerAngles.x), -18f, -14f);
		Assert.True(Quaternion.Angle(Quaternion.identity, T("Gravity").rotation) > 10f);
		Near(90f, Yaw("BoxWalter"), 0.5f);
		Near(70.8f, Z("Shuriken"), 0.5f);
		// The Shuriken is walked onto the wall; its roll at that moment must hold for the
		// remaining 8 s.
		Walk(Find("Shuriken"), P("Wall"));
		float stopped = Z("Shuriken");
		// Sending DestroyThis removes RemoveSmoke.
		Find("RemoveSmoke").SendMessage("DestroyThis", null);
		Assert.Null(Find("RemoveSmoke"));
		Watch(8f);
		Near(stopped, Z("Shuriken"));
		// The Shuriken's Rigidbody has been removed after hitting the wall.
		Assert.Null(Find("Shuriken").GetComponent<Rigidbody>());
		Near(0f, P("ObjetFlotte").z);
		// Each watched value must have stayed within its limits with 0.01 slack and spanned at
		// least its least swing; a failure prints the range seen.
		foreach(float[] s in seen) Assert.True(s[3] >= s[0] - 0.01f && s[4] <= s[1] + 0.01f && s[4] - s[3] >= s[2], s[3] + " to " + s[4]);
	}
}
