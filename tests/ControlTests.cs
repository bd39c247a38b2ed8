/*
 * Checks the input, weapon, effect, camera, timer and ad scripts one at a time. Each test wires
 * scripts onto objects, drives them by direct calls, SendMessage, Input or frames, then asserts on
 * fields, active flags, spawned probe copies or logged lines. The engine advances Time.time before
 * it runs Start, the updates, coroutines and timed destroys, so the seconds given to each frame
 * decide when a delay falls due.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlTests : Scene {
	/// <summary>
	/// The handlers are called with null, so they must set accelrate without reading their
	/// argument.
	/// </summary>
	[Fact]
	public void ThrottleAndBrakeButtonsSetAccelrate () {
		BikeInputController bike = Add<BikeInputController> ();
		Accelrate throttle = Add<Accelrate> (a => a.bic = bike);
		BikeBreakAndReverse brake = Add<BikeBreakAndReverse> (b => b.bic = bike);
		throttle.EventStart (null);
		Assert.Equal (1, bike.accelrate);
		throttle.EventEnd (null);
		Assert.Equal (0, bike.accelrate);
		brake.EventStart (null);
		Assert.Equal (-1, bike.accelrate);
		brake.EventEnd (null);
		Assert.Equal (0, bike.accelrate);
	}

	[Fact]
	public void ButtonsSliderAndTiltSteer () {
		BikeInputController bike = Add<BikeInputController> ();
		BikeSteerButtonHandler buttons = Add<BikeSteerButtonHandler> (b => b.bic = bike);
		buttons.SteerLeft ();
		Assert.Equal (-1, bike.steer);
		buttons.SteerRight ();
		Assert.Equal (1, bike.steer);
		buttons.NoSteer ();
		Assert.Equal (0, bike.steer);
		Add<SteerSliderHandler> (s => s.bic = bike).OnValueChange (Add<Slider> (s => s.value = 0.4f));
		Assert.Equal (0.4f, bike.steer);

		// One frame reads the tilt: 0.25 times the multiplier 2 gives steer 0.5.
		BikeTiltSteerHandler tilt = Add<BikeTiltSteerHandler> (t => { t.bic = bike; t.gyroTiltMultiplier = 2; });
		Input.acceleration = new Vector3 (0.25f, 0, 0);
		Frames (1);
		Assert.Equal (0.5f, bike.steer);
		// A disabled script gets no Update, so steer stays 0.5 where the new tilt would give -1.
		tilt.enabled = false;
		Input.acceleration = new Vector3 (-0.5f, 0, 0);
		Frames (1);
		Assert.Equal (0.5f, bike.steer);
	}

	[Fact]
	public void CarAndUiInputLogWhatTheyDo () {
		VehicleInputManager car = Add<VehicleInputManager> ();
		InputManager ui = Add<InputManager> ();
		string[] log = Logged (() => {
			car.Accelrate (true);
			car.Accelrate (false);
			car.Break (true);
			car.Break (false);
			ui.clickStart ();
			ui.clickEnd ();
		});
		// Each call writes one line, in the order the calls are made.
		Assert.Equal (new[] { "Accelrate car", "De-Accelrate car", "Break car", "release break car", "clickStart", "clickEnd" }, log);
	}

	[Fact]
	public void ControlSwitcherShowsOneControlAndWraps () {
		GameObject[] controls = { Make (), Make (), Make () };
		ControlSwitcher switcher = Add<ControlSwitcher> (s => s.controls = controls);
		Frames (1);
		Assert.Equal (new[] { true, false, false }, Active (controls));
		switcher.SwitchControl ();
		Assert.Equal (new[] { false, true, false }, Active (controls));
		switcher.SwitchControl ();
		// Two more switches pass the third control and wrap to the first.
		switcher.SwitchControl ();
		Assert.Equal (new[] { true, false, false }, Active (controls));
		switcher.SwitchControl ();
		// Off and on again, which calls OnDisable then OnEnable, brings back the first control
		// although the second was current.
		switcher.gameObject.SetActive (false);
		switcher.gameObject.SetActive (true);
		Assert.Equal (new[] { true, false, false }, Active (controls));
	}

	[Fact]
	public void GunsSpawnTheBulletAtTheirPose () {
		FireScipt gun = Add<FireScipt> (f => f.transform.position = new Vector3 (1, 2, 3));
		gun.Fire ();
		Assert.Empty (Probe.spawned);
		gun.bulletPrefab = Probe.Prefab ();
		gun.Fire ();
		Assert.Equal (new Vector3 (1, 2, 3), Probe.spawned[0].transform.position);
		// Instantiate activates its clone, so the bullet is live at once.
		Assert.True (Probe.spawned[0].gameObject.activeInHierarchy);

		GameObject muzzle = Make ();
		muzzle.transform.position = new Vector3 (0, 1, 0);
		Add<firing> (f => { f.projectile = Probe.Prefab ().GetComponent<Rigidbody> (); f.startposition = muzzle; });
		Input.SetKey (KeyCode.A, true);
		// Each Frame clears the pressed keys, so GetKeyDown holds only in the first frame after
		// SetKey, and two frames with A held fire one shot.
		Frames (2);
		Input.SetKey (KeyCode.A, false);
		Assert.Equal (2, Probe.spawned.Count);
		Assert.Equal (muzzle.transform.position, Probe.spawned[1].transform.position);
	}

	[Fact]
	public void EnemyFiresEveryThreeSeconds () {
		Add<firing_Enemy> (f => { f.projectile = Probe.Prefab ().GetComponent<Rigidbody> (); f.startposition = Make (); });
		Frames (1);
		// The 2.5 seconds after the first frame fire nothing, one more second fires a shot, and
		// 3.5 more fire a second.
		Frames (1, 2.5f);
		Assert.Empty (Probe.spawned);
		Frames (1, 1);
		Assert.Single (Probe.spawned);
		Frames (1, 3.5f);
		Assert.Equal (2, Probe.spawned.Count);
	}

	[Fact]
	public void BulletHitsOnlyListedTagsWithinOneUnit () {
		// An Enemy at 1.2 is hit, a Wall at 1.2 is not because its tag is not listed, and an Enemy
		// at 2 is out of reach.
		foreach (var (tag, distance, hit) in new[] { ("Enemy", 1.2f, true), ("Wall", 1.2f, false), ("Enemy", 2f, false) }) {
			Collider target = Tagged (tag);
			target.transform.position = new Vector3 (0, 0, distance);
			Probe probe = target.gameObject.AddComponent<Probe> ();
			BulletHitDetection bullet = Add<BulletHitDetection> (b => b.bulletHitTags = new[] { "Player", "Enemy" });
			Frames (1);
			Assert.Equal (hit ? 1 : 0, probe.hits);
			// A bullet that hits is destroyed, which makes its bool test false.
			Assert.Equal (!hit, (bool)bullet);
			// Loading level 0 destroys every root object, so the next case starts from an empty
			// scene.
			Application.LoadLevel (0);
		}
	}

	[Fact]
	public void BlastGoesOffOnlyForThePlayer () {
		BlastOnClollisionWithPlayer blast = Add<BlastOnClollisionWithPlayer> (b => { b.explosion = Make (false); b.explosionCam = Make (false); });
		// SendMessage passes the Collision as the one parameter of OnCollisionEnter; an Enemy
		// leaves both objects off.
		blast.gameObject.SendMessage ("OnCollisionEnter", new Collision (Tagged ("Enemy")));
		Assert.Equal (new[] { false, false }, Active (blast.explosion, blast.explosionCam));
		blast.gameObject.SendMessage ("OnCollisionEnter", new Collision (Tagged ("Player")));
		Assert.Equal (new[] { true, true }, Active (blast.explosion, blast.explosionCam));
	}

	[Fact]
	public void HydrantSpraysOnceAtItsFirstChildForTwentySeconds () {
		HydrantHitShower hydrant = Add<HydrantHitShower> (h => {
			h.particel = Probe.Prefab ();
			h.transform.position = new Vector3 (5, 0, 0);
			Make (true, h.gameObject).transform.localPosition = new Vector3 (0, 2, 0);
		});
		hydrant.gameObject.SendMessage ("OnCollisionEnter", new Collision (Tagged ("Player")));
		hydrant.gameObject.SendMessage ("OnCollisionEnter", new Collision (Tagged ("Player")));
		Probe spray = Assert.Single (Probe.spawned);
		// The first child's position is the parent's (5,0,0) plus its local (0,2,0).
		Assert.Equal (new Vector3 (5, 2, 0), spray.transform.position);
		// Present at 19.5 seconds and gone after 20.5, so the spray is destroyed twenty seconds
		// after it appears.
		Frames (1, 19.5f);
		Assert.True (spray);
		Frames (1, 1);
		Assert.False (spray);
	}

	[Fact]
	public void LightsComeOnInTheEveningStatesOnly () {
		foreach (var (state, on) in new[] { (Environment.EnvironmentStates.day, false), (Environment.EnvironmentStates.evningWindy, true), (Environment.EnvironmentStates.evningNightWindy, true) }) {
			// Environment is added before the light switcher, and the Start pass goes through
			// objects in creation order, so CurrentEnvironment is set and its event raised first.
			Add<Environment> (e => e.state = state);
			GameObject light = Make ();
			Add<LightSwitcher> (l => l.LightsToTurnOn = new[] { light });
			Frames (1);
			Assert.Equal (on, light.activeSelf);
		}
	}

	[Fact]
	public void BusTakesTheSelectedVehiclesMaterial () {
		Material[] materials = { new Material (), new Material () };
		GameConstants.SelectedVehicle = 0;
		SetBus bus = Add<SetBus> (b => { b.mat1 = b.gameObject.AddComponent<MeshRenderer> (); b.setmat = materials; });
		// No frame runs before the check, so the material is chosen without Start or Update.
		Assert.Same (materials[0], bus.mat1.material);
	}

	[Fact]
	public void MinimapFollowsThePlayer () {
		Transform player = Make ().transform;
		player.position = new Vector3 (3, 7, 4);
		player.rotation = new Quaternion (0, 0.7071068f, 0, 0.7071068f);
		SetMapPos map = Add<SetMapPos> (m => { m.player = player; m.transform.position = new Vector3 (0, 50, 0); });
		setPlayerMapPoint point = Add<setPlayerMapPoint> (p => { p.player = player; p.transform.rotation = new Quaternion (0.7071068f, 0, 0, 0.7071068f); });
		Frames (1);
		Assert.Equal (new Vector3 (3, 50, 4), map.transform.position);
		Assert.Equal (new Vector3 (3, 0, 4), point.transform.position);
		Quaternion turned = point.transform.rotation;
		// The expected rotation equals Quaternion.Euler(90, 90, 0): the point's own 90 degrees
		// about x with the player's 90-degree turn about y, rounded to four places to absorb float
		// error.
		Assert.Equal (new[] { 0.5, 0.5, -0.5, 0.5 }, new[] { turned.x, turned.y, turned.z, turned.w }.Select (v => System.Math.Round (v, 4)));
	}

	[Fact]
	public void SpeedIsTheDistanceMovedPerFixedStep () {
		Speed meter = Add<Speed> ();
		Frames (1);
		meter.transform.position = new Vector3 (3, 4, 0);
		Frames (1);
		// Moving 5 units, from the origin to (3,4,0), in one frame reads as 50, which is 5 per 0.1
		// seconds.
		Assert.Equal (50, meter.speed);
	}

	[Fact]
	public void StuntCameraNeedsBothHeightAndSpeed () {
		// The bike starts inactive so no script awakes before cam1 and cam2 are set; the
		// motorcycle controller is added first, so its Update sets Speed before the switcher's
		// Update runs.
		GameObject bike = Make (false);
		bike.AddComponent<RMCRealisticMotorcycleController> ();
		StuntCamSwitcher switcher = bike.AddComponent<StuntCamSwitcher> ();
		switcher.cam1 = Make ();
		switcher.cam2 = Make (false);
		bike.SetActive (true);
		Frames (1, 1);
		// Rising to height 10 in one second gives a speed of about 14.1 and the stunt view at time
		// scale 0.5; staying put gives speed 0; dropping to height 0 at about 22.4 gives no stunt.
		foreach (var (position, stunt) in new[] { (new Vector3 (0, 10, 10), true), (new Vector3 (0, 10, 10), false), (new Vector3 (0, 0, 30), false) }) {
			bike.transform.position = position;
			Frames (1, 1);
			Assert.Equal (new[] { !stunt, stunt }, Active (switcher.cam1, switcher.cam2));
			Assert.Equal (stunt ? 0.5f : 1, Time.timeScale);
		}
		// A time scale of 0 makes deltaTime 0, and the switcher leaves that scale as it is.
		Time.timeScale = 0;
		Frames (1);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void TimedEnablesSwitchObjectsOnAfterTheirDelay () {
		GameObject fromStart = Make (false), fromEnable = Make (false);
		Add<TImedEnable> (t => { t.objects = new[] { fromStart }; t.time = 2; });
		Add<TimedEnableOnEnable> (t => { t.objects = new[] { fromEnable }; t.time = 2; });
		// Frame advances the clock before Start, so TImedEnable's two seconds begin 1.5 seconds
		// after those of TimedEnableOnEnable, which began on enable; checks at 1.5, 2.5 and 4
		// seconds see neither, only the OnEnable one, then both.
		Frames (1, 1.5f);
		Assert.Equal (new[] { false, false }, Active (fromStart, fromEnable));
		Frames (1, 1);
		Assert.Equal (new[] { false, true }, Active (fromStart, fromEnable));
		Frames (1, 1.5f);
		Assert.Equal (new[] { true, true }, Active (fromStart, fromEnable));
	}

	[Fact]
	public void DisablingTimedEnableOnEnableStopsItsDelayAndEnablingRestartsIt () {
		GameObject late = Make (false);
		TimedEnableOnEnable timer = Add<TimedEnableOnEnable> (t => { t.objects = new[] { late }; t.time = 2; });
		Frames (1, 1.5f);
		// Deactivating drops the coroutines the script owns, so the first delay never completes.
		timer.gameObject.SetActive (false);
		Frames (1, 1);
		Assert.False (late.activeSelf);
		// Enabling starts a fresh two seconds: still off 1.5 seconds later, on 2.5 seconds later.
		timer.gameObject.SetActive (true);
		Frames (1, 1.5f);
		Assert.False (late.activeSelf);
		Frames (1, 1);
		Assert.True (late.activeSelf);
	}

	[Fact]
	public void AdsShowBannersAndInterstitialsAndOneVideoUntilGPAdsResets () {
		string[] log = Logged (() => Add<MMAds> ());
		Assert.Equal (new[] { "AdNetwork: networks loaded", "AdNetwork: banner shown", "Chartboost: interstitial shown at Default" }, log);
		AdNetwork.hideAdmob ();
		GameObject pause = null;
		// Enabling the pause ad shows an interstitial and the banner; deactivating it hides the
		// banner.
		log = Logged (() => pause = Add<PauseAdOnEnable> ().gameObject);
		Assert.Contains ("AdNetwork: interstitial shown", log);
		Assert.True (AdNetwork.bannerShowing);
		pause.SetActive (false);
		Assert.False (AdNetwork.bannerShowing);

		log = Logged (() => { Add<SelectionAds> (); Add<VSAds> (); });
		// IsReady always returns true, so the single video from SelectionAds and VSAds together
		// comes from the scripts; after GPAds, VSAds shows a video again.
		Assert.Single (log, "Advertisement: video shown");
		Assert.True (AdNetwork.bannerShowing);
		Add<GPAds> ();
		Assert.False (AdNetwork.bannerShowing);
		Assert.Single (Logged (() => Add<VSAds> ()), "Advertisement: video shown");
	}
}
