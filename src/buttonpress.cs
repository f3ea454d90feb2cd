/*
 * Button hook that calls the shared sound object's play(0, 0.75f).
 */
using UnityEngine;

public class buttonpress : MonoBehaviour
{
    public void press()
    {
        sound.ins.play(0, 0.75f);
    }
}
