//Stand-in for Unity's engine: the frame loop with its plain physics step, time, input and screen.
//It draws nothing: the host reads the scene's state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		//The live scene, for the host to read
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		//Empties the scene, for a new game
		public static void Clear(){
			objects.Clear();
			destroying.Clear();
			touching.Clear();
			Input.axes.Clear();
			Input.keysDown.Clear();
			Time.time = 0;
			Screen.showCursor = true;
		}

		//Plays one frame: Start for new scripts, Update, FixedUpdate, physics with triggers, then the frame's destroys
		public static void Frame(){
			MonoBehaviour[] scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach(MonoBehaviour s in scripts.Where(s => !s.started)){
				s.started = true;
				s.Call("Start");
			}
			foreach(MonoBehaviour s in scripts){
				s.Call("Update");
			}
			foreach(MonoBehaviour s in scripts){
				s.Call("FixedUpdate");
			}

			foreach(Rigidbody b in objects.Select(g => g.rigidbody).Where(b => b != null)){
				b.velocity = b.velocity + b.force * (Time.deltaTime / b.mass);
				b.force = Vector3.zero;
				b.transform.position = b.transform.position + b.velocity * Time.deltaTime;
			}

			//OnTriggerEnter to both, once, when two colliders begin to overlap
			Collider[] colliders = objects.Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Length; i++){
				for(int j = i + 1; j < colliders.Length; j++){
					Collider a = colliders[i], b = colliders[j];
					if(Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius){
						now.Add((a, b));
						if(!touching.Contains((a, b))){
							a.SendMessage("OnTriggerEnter", b);
							b.SendMessage("OnTriggerEnter", a);
						}
					}
				}
			}
			touching = now;

			foreach(Object o in destroying){
				o.destroyed = true;
				if(o is GameObject g){
					objects.Remove(g);
					g.components.ForEach(c => c.destroyed = true);
				}
			}
			destroying.Clear();
			Input.keysDown.Clear();
			Time.time += Time.deltaTime;
		}
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float time;
	}

	public static class Screen {
		public static bool showCursor = true;
	}

	public enum KeyCode { Alpha1, Alpha2, Alpha3, Space }

	//The host sets the axes and the keys pressed in the next frame
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static float GetAxis(string axisName){ return axes.GetValueOrDefault(axisName); }
		public static float GetAxisRaw(string axisName){ return GetAxis(axisName); }
		public static bool GetKeyDown(KeyCode key){ return keysDown.Contains(key); }
	}
}
