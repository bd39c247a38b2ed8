// Stand-in for the Unity engine's UI module: the widgets the scripts in src/ hold, as plain scripts
// with the one value each script reads or writes.
namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Text : MonoBehaviour {
		public string text;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}
}

// Stand-in for the Unity engine's scene management module: failScript and successScript import it
// and use nothing in it, so it only has to exist.
namespace UnityEngine.SceneManagement {
	class ModuleMarker {
	}
}
