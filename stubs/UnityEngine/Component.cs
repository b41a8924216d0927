// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour: the parts of a GameObject, and the scripts.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		private bool isEnabled = true;

		public virtual bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal MethodInfo startMethod;
		internal MethodInfo updateMethod;

		public Coroutine StartCoroutine (IEnumerator routine) {
			// Coroutines here belong to no behaviour, so disabling or deactivating its object
			// never stops them, unlike in Unity.
			return PlayerLoop.StartCoroutine(routine);
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach(GameObject found in GameObject.all){
					if(found.tag == "MainCamera"){
						return found.GetComponent<Camera>();
					}
				}
				return null;
			}
		}
	}
}
