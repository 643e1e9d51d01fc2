/*
 * Destroys this component at Start, in edit mode as well as in play.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoBreakPrefabConnection : MonoBehaviour 
{
	void Start () 
	{
		DestroyImmediate (this);
	}
}
