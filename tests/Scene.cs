/*
 * Base class and helpers for the level tests. The constructor resets shared static engine and game
 * state. The static helpers build objects, wire scripts, step frames, and simulate touches,
 * trigger colliders and vehicles. Test parallelization is disabled because every test shares that
 * static state. Probe is a test component that records its own instances and counts bullet hits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test from an empty scene, cleared PlayerPrefs and normal time, and builds objects
/// the way a scene load does: inactive, scripts added and wired, then activated.
/// </summary>
public abstract class Scene {
	/// <summary>
	/// Probe.spawned is static, so it is cleared here along with the scene, prefs, time scale,
	/// input and game constants.
	/// </summary>
	protected Scene () {
		Application.LoadLevel (0);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		GameConstants.videoAdShown = false;
		GameConstants.SelectedVehicle = 1;
		Probe.spawned.Clear ();
	}

	protected static GameObject Make (bool active = true, GameObject parent = null) {
		GameObject obj = new GameObject ("object");
		obj.SetActive (active);
		// Unity's bool conversion of parent is false for null, which leaves the object at the
		// scene root.
		obj.transform.SetParent (parent ? parent.transform : null);
		return obj;
	}

	/// <summary>
	/// The object has no parent. When wire is null, the script is simply added and activated.
	/// </summary>
	protected static T Add<T> (Action<T> wire = null) where T : Component, new () {
		GameObject obj = Make (false);
		T script = obj.AddComponent<T> ();
		if (wire != null) {
			wire (script);
		}
		obj.SetActive (true);
		return script;
	}

	/// <summary>
	/// Each frame lasts 0.1 seconds unless seconds says otherwise, and a count of 0 steps nothing.
	/// </summary>
	protected static void Frames (int count, float seconds = 0.1f) {
		for (int i = 0; i < count; i++) {
			EngineLoop.Frame (seconds);
		}
	}

	/// <summary>
	/// Console output is restored even if the action throws. Empty lines are dropped from the
	/// result.
	/// </summary>
	protected static string[] Logged (Action action) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	protected static DialogButton Button () {
		GameObject button = Make ();
		// The SpriteRenderer lets tests check whether a dialog hid a button's sprite.
		button.AddComponent<SpriteRenderer> ();
		return button.AddComponent<DialogButton> ();
	}

	protected static void Touch (Component button) {
		// OnMouseDown is the message a click on the button's object would raise.
		button.gameObject.SendMessage ("OnMouseDown");
	}

	protected static Collider Tagged (string tag) {
		GameObject obj = Make ();
		obj.tag = tag;
		// The returned collider is what tests pass to OnTriggerEnter.
		return obj.AddComponent<SphereCollider> ();
	}

	protected static VehicalManager Vehicles () {
		return Add<VehicalManager> (v => {
			// The vehicle lives on the manager's own object. Its controls start active, so tests
			// can see a script hide them.
			v.currentVehical = v.gameObject.AddComponent<Vehicle> ();
			v.currentVehical.VehicleObject = v.gameObject;
			v.currentVehical.VehicleControls = Make ();
		});
	}

	protected static bool[] Active (params GameObject[] objects) {
		// The flags come back in argument order.
		return objects.Select (o => o.activeSelf).ToArray ();
	}
}

/// <summary>
/// The tests' own script: records the clones of a prefab that carries it, and the bullet hits it gets.
/// </summary>
public class Probe : MonoBehaviour {
	public static readonly List<Probe> spawned = new List<Probe> ();
	public int hits;

	public static GameObject Prefab () {
		GameObject prefab = new GameObject ("prefab");
		// The prefab starts inactive, so its own Probe runs no Awake, and only clones that become
		// active are added to spawned.
		prefab.SetActive (false);
		prefab.AddComponent<Rigidbody> ();
		prefab.AddComponent<Probe> ();
		return prefab;
	}

	void Awake () {
		spawned.Add (this);
	}

	void BulletHit () {
		hits++;
	}
}
