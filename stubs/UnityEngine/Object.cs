// Stand-in for the Unity engine's UnityEngine.Object: the named base of the engine's objects.
namespace UnityEngine {
	public class Object {
		private string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool (Object exists) {
			return !ReferenceEquals(exists, null);
		}

		public override string ToString () {
			return name + " (" + GetType().FullName + ")";
		}
	}
}
