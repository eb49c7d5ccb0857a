/*
 * Builds small scene components on bare GameObjects and checks their visible effect after frames
 * or timed runs: console commands, audio volume rows, the quality picker, motion scripts, visual
 * toggles, goal-net physics, lightmap restore, gesture template serving, a long selection list and
 * round objectives. Go creates an object, parents it and sets it active; Off creates it inactive
 * so fields can be set before the component's activation code runs; On adds a component beside an
 * existing one. Near accepts vectors within 0.05 of each other, and Clean fails on any logged line
 * starting with "Exception".
 */
using System.Linq;
using SelneRa;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;
using static Xunit.Assert;

public class SceneComponentsTests
{
	static GameObject Go(string n, GameObject p = null, bool on = true) { var g = new GameObject(n); if (p) g.transform.parent = p.transform; g.SetActive(on); return g; }
	static T Add<T>(string n, GameObject p = null) where T : Component => Go(n, p).AddComponent<T>();
	static T Off<T>(string n) where T : Component => Go(n, null, false).AddComponent<T>();
	static T On<T>(Component c) where T : Component => c.gameObject.AddComponent<T>();
	/// <summary>
	/// The failure message prints the actual vector so a miss shows how far off it was.
	/// </summary>
	static void Near(Vector3 e, Vector3 a) => True((e - a).magnitude < .05f, $"{a}");
	static Vector3 Pos(Component c) => c.transform.position;
	static Vector3 Rot(Component c) => c.transform.eulerAngles;
	static bool Shown(Component c) => c.gameObject.activeSelf;
	static void Clean() => DoesNotContain(Log, l => l.StartsWith("Exception"));
	static string Text(Component c) => c.GetComponentInChildren<UILabel>().text;
	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	[Fact]
	public void Job1_Console()
	{
		Reset();
		// AudioConsole shares the console object and opens the inactive settings panel on its
		// command.
		var p = On<AudioConsole>(Add<TutorialConsole>("Console"))._Settings = Off<AudioSettingsPanel>("Audio");
		Frame();
		// "true" parses and marks tutorials complete; the unparsable "maybe" that follows ends
		// with the flag false and a failure log.
		UiConsole.Execute("Tutorial true"); True(TutorialManager._TutorialsComplete);
		Equal("Console: tutorial compete :True", Log.Last());
		UiConsole.Execute("Tutorial maybe"); False(TutorialManager._TutorialsComplete);
		Equal("Console: Tutorial is failed to update", Log.Last());
		// An unknown first word is reported as an unknown command; help is answered by the audio
		// console.
		UiConsole.Execute("help"); UiConsole.Execute("dance now");
		Contains("Console: Help from audio console", Log);
		Contains("Unknown command: dance", Log.Last());
		UiConsole.Execute("audio settings"); True(p.isShown && Shown(p));
	}

	[Fact]
	public void Job2_AudioSettings()
	{
		Reset();
		var cats = AudioController.Instance.AudioCategories = new[] { new AudioCategory { Name = "Music", Volume = .3f }, new AudioCategory { Name = "SFX", Volume = .5f } };
		var p = Add<AudioSettingsPanel>("Audio");
		var t = (p._Table = Add<UITable>("Table", p.gameObject)).transform;
		// The inactive row is the template; one clone per category is placed under the table and
		// named after that category.
		var row = p._Template = Go("Row", p.gameObject, false);
		var r = row.AddComponent<UISlider>(); r.eventReceiver = p.gameObject; r.functionName = "OnVolumeChanged"; Add<UILabel>("Name", row); Add<UILabel>("Percentage", row); Frame();
		var sfx = t.Find("SFX"); var slider = sfx.GetComponent<UISlider>();
		// Music at 0.3 shows as "30" in its Percentage label.
		Equal("Music30", Text(t.Find("Music")) + Text(t.Find("Music/Percentage")));
		// The slider reports through OnVolumeChanged, so only the SFX category changes, to 0.25,
		// and its label reads "25".
		slider.value = .25f;
		Equal(new[] { .3f, .25f }, cats.Select(a => a.Volume));
		Equal("25", Text(sfx.Find("Percentage")));
		// Closing hides the panel after a delay, so 1.1 s is run before checking.
		p.OnClose(); Run(1.1f); False(Shown(p));
		Clean();
	}

	[Fact]
	public void Job3_QualityPicker()
	{
		Reset();
		CGQualitySettings.Show(); Frame();
		Equal(new[] { "Current : Fastest" }, GUILayout.Labels);
		// Choosing "Good" sets quality level 3 and the label follows; Quit removes the window, so
		// no labels are drawn.
		Click("Good"); Frame(); Frame();
		Equal(3, QualitySettings.GetQualityLevel());
		Equal(new[] { "Current : Good" }, GUILayout.Labels);
		Click("Quit"); Frame(); Frame();
		Empty(GUILayout.Labels);
	}

	[Fact]
	public void Job4_Motion()
	{
		Reset();
		var fl = Add<ObFloat>("Float");
		// Over 0.5 s the float moves x from 1 to 3 while y stays at 2, because the y distance is 0
		// even though its speed is 1.
		fl.transform.position = V(1, 2, 3); fl._Speed = V(1, 1, 0); fl._Distance = V(2, 0, 0);
		var rot = On<ObRotate>(Add<Renderer>("Rotate"));
		var look = Add<ObLookAt>("Look");
		look._LookAtGameObjectName = "Ball"; look._OffsetAngle = V(0, 0, 30);
		var ball = Go("Ball").transform; var lb = Add<LookatBall>("LB");
		// 90 degrees per second for 0.5 s gives the expected 45-degree yaw.
		ball.position = V(10, 0, 0); rot._Speed = V(0, 90, 0);
		// The ball is assigned only after the first frame, so LookatBall must cope with an empty
		// target and then face the ball at x = 10, a yaw of 90.
		Frame(.25f); lb.ball = ball; Frame(.25f);
		Near(V(3, 2, 3), Pos(fl)); Near(V(0, 45, 0), Rot(rot)); Near(V(0, 90, 0), Rot(lb));
		// With its renderer invisible the rotator no longer turns, so the yaw stays at 45 after
		// the next frame.
		rot.GetComponent<Renderer>().isVisible = false; ball.position = V(0, 0, -10);
		// Re-enabling makes ObLookAt find "Ball" again by name; the ball is now behind at z = -10,
		// giving yaw 180 plus the 30-degree roll offset.
		look.enabled = false; look.enabled = true; Frame(.25f);
		Near(V(0, 45, 0), Rot(rot)); Near(V(0, 180, 30), Rot(look));
		var s = Add<SpriteRotator>("Spin"); var fade = s.GetComponent<TweenAlpha>();
		s.rotationSpeed = 36; Frame(.5f);
		float z = s.transform.localEulerAngles.z;
		Equal(.5f, fade.value, 2); Frame(.5f);
		// At 36 degrees per second, 0.5 s adds 18 degrees; the double modulo keeps the difference
		// in 0–360 even if the angle wrapped past 360.
		Equal(18, ((s.transform.localEulerAngles.z - z) % 360 + 360) % 360, 1);
		var cam = Add<PrototypeCameraTarget>("Cam");
		cam.targetA = Go("A").transform; cam.targetB = Go("B").transform; cam.lookAtTarget = ball;
		// The camera sits midway between A at the origin and B at x = 10, that is (5, 0, 0), and
		// faces the ball behind it at yaw 180.
		cam.targetB.position = V(10, 0, 0); ball.position = V(5, 0, -10); Frame(); Frame();
		Near(V(5, 0, 0), Pos(cam)); Near(V(0, 180, 0), Rot(cam));
		var tr = Add<UITransformTracking>("Tracker");
		tr.sceneCamera = Add<Camera>("Scene"); tr.sceneCamera.fieldOfView = 90;
		tr.uiCamera = Add<Camera>("UI"); tr.uiCamera.orthographic = true; tr.uiCamera.orthographicSize = 360;
		tr.target = ball; tr.smoothSpeed = 2; ball.position = V(10, 5, 10); Frame(.25f);
		Near(V(180, 90, 0), Pos(tr));
		Clean();
	}

	[Fact]
	public void Job5_VisualToggles()
	{
		Reset();
		var hidden = Add<Renderer>("Hidden"); var logo = Go("Logo");
		var lc = Off<SecondaryLogoController>("Logos");
		// The logo controller starts inactive so its logo field is set before activation hides the
		// logo.
		lc._Logo = logo; lc.gameObject.SetActive(true); On<HideOnPlay>(hidden);
		var ts = Add<TweenScale>("Spin"); var ds = Add<DailySpinAnimate>("Daily");
		// A ping-pong scale tween toward 2 starts once the spin animator takes over; the disabled
		// time object controls when it stops.
		ts.enabled = false; ts.style = UITweener.Style.PingPong; ts.to = V(2, 2, 2); ds._Tweener = ts; ds._TimeObj = Go("Time", null, false);
		var vb = Off<VaultOptionButton>("Vault");
		var fx = vb._ParticleSystem = Go("Particles", vb.gameObject);
		vb.gameObject.SetActive(true);
		var dm = Add<DebugMarker>("Marker");
		False(logo.activeSelf || fx.activeSelf); Run(.5f);
		False(hidden.enabled || fx.activeSelf);
		True(ts.enabled && ts.transform.localScale.x > 1.3f);
		// The ping-pong keeps the scale between these bounds as it returns toward 1.
		Run(1); True(ts.enabled && ts.transform.localScale.x < 1.6f);
		// Activating the time object stops the tween, resets the scale to one and lets the vault
		// particles appear.
		ds._TimeObj.SetActive(true); Run(.6f);
		False(ts.enabled); True(fx.activeSelf);
		Equal(Vector3.one, ts.transform.localScale);
		// Deactivating the vault button hides its particles again.
		vb.gameObject.SetActive(false); False(fx.activeSelf || dm.enabled);
		dm.OnDrawGizmos(); dm.OnDrawGizmosSelected();
		// The second gizmo drawn is a red sphere of radius 25 at the origin.
		Equal("Sphere (0.0, 0.0, 0.0) 25 RGBA(1.000, 0.000, 0.000, 1.000)", Gizmos.Drawn[1]);
		Clean();
	}

	[Fact]
	public void Job6_GoalNet()
	{
		Reset();
		var rb = Add<Rigidbody>("Ball"); var bc = On<Collider>(rb); var net = Add<Net>("Net");
		// The net scales the incoming velocity by its multiplier: 20 × 0.5 gives z = 10.
		rb.velocity = V(0, 0, 20); net.multiplier = .5f; net.SendMessage("OnCollisionEnter", new Collision(bc));
		Equal(V(0, 0, 10), rb.velocity);
		var nc = Add<NetAnimCollider>("Goal"); var anim = On<Animator>(nc);
		// One announcer per goal zone, left, center, right, each on its own child collider.
		nc._Announcers = new[] { "LeftGoalTrigger", "CenterGoalTrigger", "RightGoalTrigger" }.Select(n => On<CollisionAnnouncer>(Add<Collider>(n, nc.gameObject))).ToArray();
		Frame();
		void Hit(int i, int e) { nc._Announcers[i].SendMessage("OnTriggerEnter", bc); Equal(e, anim.GetInteger("Location")); }
		// Center sets Location 2; a left hit right after it leaves 2 in place.
		Hit(1, 2); Hit(0, 2);
		// After 0.25 s Location reads 0 and the right hit leaves it there; once a match accepts
		// swipes the same hit sets 3.
		Run(.25f); Hit(2, 0);
		Add<ScenarioLogic>("Match").SetAcceptingSwipes(true); Hit(2, 3);
		Clean();
	}

	[Fact]
	public void Job7_LightmapsGesturesSelectionObjectives()
	{
		Reset();
		var root = Go("Level"); var lit = Add<Renderer>("Lit", root); var lp = On<LightmapParams>(lit);
		lp.lightmapIndex = 1; lp.lightmapFar = new Texture2D(4, 4); lp.lightmapScaleOffset = new Vector4(.5f, .5f, .25f, 0);
		// An entry without a renderer is skipped, so its index 3 never enlarges the lightmap list.
		Add<LightmapParams>("NoRenderer", root).lightmapIndex = 3;
		LightMapUtilities.RestoreAll(root);
		Equal(1, lit.lightmapIndex); Equal(lp.lightmapScaleOffset, lit.lightmapScaleOffset);
		// The list is sized by the restored index 1, with slot 0 left null.
		Equal(new[] { null, lp.lightmapFar }, LightmapSettings.lightmaps.Select(l => l.lightmapColor));
		var gs = Add<GestureServer>("Server");
		var all = (gs.recognizer = On<PointCloudRegognizer>(gs)).Templates;
		for (int i = 0; i < 9; i++) all.Add(ScriptableObject.CreateInstance<PointCloudGestureTemplate>());
		// ReServe repeats the last template served, and Serve picks one that ReServe then repeats.
		Same(gs.ReServe(), gs.ReServe()); Same(gs.Serve(), gs.ReServe());
		var fh = Off<FTUEGestureFxHelper>("FTUE");
		var w = fh.splineWalker = Add<SplineWalker>("Walker");
		var s1 = (fh.gesturePanel = Add<GesturePanel>("Gesture")).spline = Add<Spline>("Stroke");
		fh.gameObject.SetActive(true);
		Frame();
		// A new stroke on the panel is not picked up until the helper is re-enabled, so the walker
		// keeps the first spline until then.
		fh.gesturePanel.spline = Add<Spline>("Stroke2"); Frame();
		Same(s1, w.Spline);
		fh.enabled = false; fh.enabled = true; Frame();
		Same(fh.gesturePanel.spline, w.Spline);
		var lsp = Off<LongSelectionPanel>("Panel");
		lsp._Grid = Add<UIGrid>("Grid", lsp.gameObject);
		(lsp._Template = Go("Option", lsp.gameObject, false)).AddComponent<UILabel>();
		var lb = Add<LongSelectionButton>("Button");
		// Options are split on newlines, and the starting selection is read from the label text.
		lb.options = "English\nFrench"; lb.longSelectionPanel = lsp; lb.label = On<UILabel>(lb); lb.label.text = "English"; Frame();
		Equal("English", lb.selection);
		Click("Button"); Frame(); Equal(new[] { "English", "French" }, lsp._Grid.transform.Cast<Transform>().Select(Text));
		// Choosing an option closes the panel after a delay and copies the choice to both
		// selection and label.
		Click("French"); Run(1.1f); False(Shown(lsp));
		Equal("FrenchFrench", lb.selection + lb.label.text);
		var ro = new RoundObjectives { _ParentContainer = Go("Objectives") };
		var shoot = ro._ShootType = On<CGWidget>(Add<UILabel>("Shoot", ro._ParentContainer));
		var timer = ro._TimerType = On<CGWidget>(Add<UILabel>("Timer", ro._ParentContainer));
		// Only the widget for the given type stays shown; SHOOT appends " kicks" to the count
		// while TIMER shows the text as given.
		ro.SetTypeWidget(Quest_Type.SHOOT, "3");
		True(Shown(shoot) && !Shown(timer)); Equal("3 kicks", Text(shoot));
		ro.SetTypeWidget(Quest_Type.TIMER, "0:30");
		True(Shown(timer) && !Shown(shoot)); Equal("0:30", Text(timer));
		ro.Deactivate(); False(ro._ParentContainer.activeSelf);
		Clean();
	}
}
