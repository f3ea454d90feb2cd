/*
 * Button hook that forwards a language number to lang.ins.changelang.
 */
using UnityEngine;

public class changelanguage : MonoBehaviour
{
    public void pressed(int val)
    {
        lang.ins.changelang(val);
    }
}
