// Stand-in for the Unity engine's Transform: an object's place in the hierarchy (its parent and children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		public Transform parent;
		private List<Transform> children = new List<Transform>();

		public void SetParent (Transform newParent) {
			if(parent != null){
				parent.children.Remove(this);
			}
			parent = newParent;
			newParent.children.Add(this);
		}

		public Transform Find (string name) {
			foreach(Transform child in children){
				if(child.name == name){
					return child;
				}
			}
			return null;
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator();
		}
	}
}
