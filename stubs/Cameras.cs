// Small replacements for two outside camera scripts, with only the members Level_Manager uses:
// each keeps the target it is given; moving the camera after it is the renderer's part, not done here.
using UnityEngine;

namespace EVP {
	public class VehicleCameraController : MonoBehaviour {
		public Transform target;

		public void settraget (Transform newTarget) { target = newTarget; }

		public void settraget1 (Transform newTarget) { target = newTarget; }
	}
}

public class BikeCamera : MonoBehaviour {
	public Transform target;
	public Transform BikerMan;
}
