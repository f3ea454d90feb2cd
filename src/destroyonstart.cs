using UnityEngine;

/// <summary>
/// Removes the object on its first frame.
/// </summary>
public class destroyonstart : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        Destroy(gameObject);
	}
	
}
