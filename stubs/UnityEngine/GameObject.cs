// Stand-in for the Unity engine's GameObject: a named object in the scene's hierarchy that holds components.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		public bool active = true;
		public string tag = "Untagged";
		public Transform transform;
		private List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			component.transform = transform ?? component as Transform;
			components.Add(component);
			if(component is MonoBehaviour){
				// No Awake or OnEnable is called here, unlike Unity, which calls them at once when
				// the object is active.
				PlayerLoop.Add(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach(Component component in components){
				if(component is T){
					return (T)component;
				}
			}
			return null;
		}

		internal bool ActiveInHierarchy () {
			return active && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy());
		}

		public void SetActiveRecursively (bool state) {
			active = state;
			foreach(Transform child in transform){
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public static GameObject Find (string name) {
			foreach(GameObject found in all){
				if(found.name == name && found.ActiveInHierarchy()){
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// options is ignored, so no error comes when nothing receives the message, unlike Unity
		/// with RequireReceiver.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			foreach(Component component in components.ToArray()){
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if(component is MonoBehaviour && method != null){
					if(method.GetParameters().Length == 0){
						method.Invoke(component, null);
					}else{
						method.Invoke(component, new object[] { value });
					}
				}
			}
		}
	}
}
