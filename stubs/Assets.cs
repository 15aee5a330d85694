// Stand-ins for the two assets the scripts name, not the assets themselves: the car camera
// (RCC_Camera) and the minimap marker (bl_MiniMapItem); and the namespaces the scripts only import.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {

	public static RCC_Camera instance;
	public enum CameraMode { FOLLOW, TOP }
	public CameraMode cameraMode;

	void Awake () {
		instance = this;
	}
}

public class bl_MiniMapItem : MonoBehaviour { }

namespace PathologicalGames { }
namespace InTouchInteractive { }
