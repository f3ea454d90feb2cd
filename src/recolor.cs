using UnityEngine;
using UnityEngine.UI;

public class recolor : MonoBehaviour
{
	// Use this for initialization
	
	void OnEnable ()
	{
		// The integer Random.Range excludes 13, so only indices 0 to 12 of wordset.colors are
		// used.
		GetComponent<Image>().color = wordset.colors [Random.Range (0, 13)];
	}
}
