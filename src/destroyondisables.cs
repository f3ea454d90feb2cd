/*
 * Destroys its own GameObject as soon as this component is disabled.
 */
using UnityEngine;

public class destroyondisables : MonoBehaviour {
	
	void OnDisable () {
        Destroy(gameObject);
	}
		
}
