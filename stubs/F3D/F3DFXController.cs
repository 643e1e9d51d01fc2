// Stand-in for the Forge3D effects asset's F3DFXController: spawns plain effect objects, no visuals.
using UnityEngine;

public class F3DFXController : MonoBehaviour
{
	static F3DFXController mInstance;

	// Made on first use (again after its object is destroyed) as an object carrying this component.
	public static F3DFXController instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new GameObject("F3DFXController").AddComponent<F3DFXController>();
			}
			return mInstance;
		}
	}

	// A new "PlasmaBeam" object at pos/rot, then parented (keeping that world placement).
	public Transform PlamaBeam(Vector3 pos, Quaternion rot, Transform parent)
	{
		Transform beam = new GameObject("PlasmaBeam").transform;
		beam.position = pos;
		beam.rotation = rot;
		beam.parent = parent;
		return beam;
	}
}
