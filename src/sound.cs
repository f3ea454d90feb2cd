/*
 * Shared audio player reached through ins. play fires clip snds[val] as a one-shot at the given
 * volume, so clips can overlap, while the tick source is started and stopped explicitly.
 */
using UnityEngine;

public class sound : MonoBehaviour {

    public AudioClip[] snds;
    public AudioSource snd;
    public AudioSource tick;

    private static sound _ins; // stores the instance of this script
    void Awake()
    {
        if (_ins == null)
        {
            _ins = this;
        }
    }
    public static sound ins //  Public instance of this class.
    {
        get
        {

            if (_ins == null)
            {
                _ins = FindObjectOfType<sound>();

            }

            return _ins;
        }
    }
    public void play(int val, float vol)
    {
        snd.PlayOneShot(snds[val], vol);
    }


    public void playtick()
    {
        tick.Play();
    }
    public void stoptick()
    {
        tick.Stop();
    }
}
