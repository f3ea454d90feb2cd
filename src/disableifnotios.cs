/*
 * On wake, deactivates its GameObject unless the app is running as an iPhone player.
 */
using UnityEngine;

public class disableifnotios : MonoBehaviour
{
    private void Awake()
    {
        if(Application.platform != RuntimePlatform.IPhonePlayer)
        {
            gameObject.SetActive(false);
        }
    }
}
