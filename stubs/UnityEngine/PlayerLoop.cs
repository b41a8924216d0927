// Stand-in for the Unity engine's player loop and coroutines: the host runs the frames; game time moves on by a fixed step.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Coroutine {
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal float wakeTime;
		internal Coroutine waitFor;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class PlayerLoop {
		/// <summary>
		/// Every frame advances game time by exactly this, unlike Unity's measured frame time: a
		/// WaitForSeconds(2f) resumes on the 40th frame after it is yielded.
		/// </summary>
		public static float deltaTime = 0.05f;
		public static float time;
		private static int frameCount;
		private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static List<Coroutine> coroutines = new List<Coroutine>();
		private const BindingFlags anyMethod = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		// Unloads the scene: its objects, scripts and coroutines are gone.
		public static void Reset () {
			GameObject.all.Clear();
			behaviours.Clear();
			coroutines.Clear();
		}

		internal static void Add (MonoBehaviour behaviour) {
			behaviour.startMethod = behaviour.GetType().GetMethod("Start", anyMethod);
			behaviour.updateMethod = behaviour.GetType().GetMethod("Update", anyMethod);
			behaviours.Add(behaviour);
		}

		internal static Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine();
			coroutine.routine = routine;
			Step(coroutine);
			if(!coroutine.done){
				coroutines.Add(coroutine);
			}
			return coroutine;
		}

		private static void Step (Coroutine coroutine) {
			coroutine.frame = frameCount;
			coroutine.wakeTime = time;
			coroutine.waitFor = null;
			if(!coroutine.routine.MoveNext()){
				coroutine.done = true;
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			if(wait != null){
				coroutine.wakeTime = time + wait.seconds;
			}
			coroutine.waitFor = coroutine.routine.Current as Coroutine;
		}

		// Runs one frame: Start on new scripts, Update, then the coroutines that are due. True while coroutines are running.
		public static bool Frame () {
			frameCount++;
			time += deltaTime;
			foreach(MonoBehaviour behaviour in behaviours.ToArray()){
				if(!behaviour.started && behaviour.enabled && behaviour.gameObject.ActiveInHierarchy()){
					behaviour.started = true;
					if(behaviour.startMethod != null){
						behaviour.startMethod.Invoke(behaviour, null);
					}
				}
			}
			foreach(MonoBehaviour behaviour in behaviours.ToArray()){
				if(behaviour.started && behaviour.updateMethod != null && behaviour.enabled && behaviour.gameObject.ActiveInHierarchy()){
					behaviour.updateMethod.Invoke(behaviour, null);
				}
			}
			foreach(Coroutine coroutine in coroutines.ToArray()){
				if(coroutine.frame < frameCount && time >= coroutine.wakeTime - 0.001f && (coroutine.waitFor == null || coroutine.waitFor.done)){
					Step(coroutine);
				}
			}
			for(int i = coroutines.Count - 1; i >= 0; i--){
				if(coroutines[i].done){
					coroutines.RemoveAt(i);
				}
			}
			return coroutines.Count > 0;
		}
	}
}
