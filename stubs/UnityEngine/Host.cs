// Stand-in for the Unity engine (not Unity's code): the player loop, Time and Input. Host has no
// counterpart in the engine: it is the stand-in's entry for a host program, which loads or clears
// the scene, runs frames and feeds input.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public const int framesPerSecond = 60;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		static List<Routine> routines = new List<Routine>();
		static int frame;
		static int fixedSteps;

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string name;
			internal int frame;
			internal float time;
			internal bool done;
		}

		/// <summary>
		/// Set by Application.Quit: the host's loop ends.
		/// </summary>
		public static bool quitRequested { get; internal set; }

		/// <summary>
		/// Clears the scene, lets buildScene create and wire its objects, then wakes the active ones in
		/// the order they were created (Awake and OnEnable), as the engine does when a scene loads.
		/// </summary>
		public static void Load(System.Action buildScene)
		{
			Clear();
			loading = true;
			try {
				buildScene();
			}
			finally {
				loading = false;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (!go.transform.parent && go.activeInHierarchy) { go.Propagate(true); }
			}
		}

		/// <summary>
		/// Destroys every object and starts time, input and Random over. PlayerPrefs are kept.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) {
				if (!go.transform.parent) { Object.Destroy(go); }
			}
			routines.Clear();
			frame = 0;
			fixedSteps = 0;
			Time.frameTime = 0;
			Time.inFixedStep = false;
			Input.Clear();
			Random.Seed();
			Collider2D.Clear();
			quitRequested = false;
		}

		public static void Click()
		{
			Input.mouseButtonDown = true;
		}

		public static void PressKey(string name)
		{
			Input.keyDown = name;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)System.Math.Round(seconds * framesPerSecond); i > 0 && !quitRequested; i--) {
				Frame();
			}
		}

		/// <summary>
		/// One frame: Start for new behaviours, the fixed steps that fall due (FixedUpdate, then
		/// physics), Update, coroutines, LateUpdate; then the input is cleared.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.frameTime = (float)frame / framesPerSecond;
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (!behaviour.started && behaviour.enabledNow) {
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			while ((fixedSteps + 1) * Time.fixedDeltaTime * framesPerSecond <= frame + 0.001f) {
				fixedSteps++;
				Time.fixedTime = fixedSteps * Time.fixedDeltaTime;
				Time.inFixedStep = true;
				SendToAll("FixedUpdate");
				Rigidbody2D.Step();
				Collider2D.Contacts();
				Time.inFixedStep = false;
			}
			SendToAll("Update");
			foreach (Routine routine in routines.ToArray()) {
				if (!routine.done && routine.frame <= frame && Time.time >= routine.time) { Advance(routine); }
			}
			SendToAll("LateUpdate");
			Input.Clear();
		}

		static void SendToAll(string message)
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (behaviour.started && behaviour.enabledNow) { behaviour.Send(message); }
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name = null)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			routine.name = name;
			routines.Add(routine);
			Advance(routine);
		}

		// With a name, stops only the routines started by that name.
		internal static void StopCoroutines(MonoBehaviour owner, string name = null)
		{
			foreach (Routine routine in routines) {
				if (routine.owner == owner && (name == null || routine.name == name)) { routine.done = true; }
			}
			routines.RemoveAll(r => r.done);
		}

		// Runs a coroutine to its next yield: null or a number waits for the next frame, a
		// WaitForSeconds for that much game time.
		static void Advance(Routine routine)
		{
			if (!routine.body.MoveNext()) {
				routine.done = true;
			}
			if (routine.done) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame + 1;
			routine.time = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public static class Time
	{
		internal static float frameTime;
		internal static float fixedTime;
		internal static bool inFixedStep;

		public static float time { get { return inFixedStep ? fixedTime : frameTime; } }

		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : 1f / Host.framesPerSecond; } }

		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// What the host fed in, for one frame. The host has a mouse and keys but no touch screen.
	/// </summary>
	public static class Input
	{
		internal static bool mouseButtonDown;
		internal static string keyDown;

		public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2, Screen.height / 2, 0); } }

		public static int touchCount { get { return 0; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static bool GetKeyDown(string name)
		{
			return name == keyDown;
		}

		public static Touch GetTouch(int index)
		{
			throw new System.ArgumentOutOfRangeException("index", "no touch screen");
		}

		internal static void Clear()
		{
			mouseButtonDown = false;
			keyDown = null;
		}
	}
}
