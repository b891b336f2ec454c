using UnityEngine;

public class getMyTransform : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returns targ's position in this object's local space, so the observer's rotation and scale
	/// are already applied. A target straight ahead of the observer comes out with x near 0 and
	/// positive z.
	/// </summary>
	public Vector3 getTransform(GameObject targ)
	{
		return transform.InverseTransformPoint(targ.transform.position);
	}
}
