// Stand-in for the Unity engine's built-in components (no Unity here): Camera, SpriteRenderer, CanvasGroup
// and audio, which logs what would play; no rendering and no sound device.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor = new Color(0, 0, 0);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
        [System.NonSerialized] internal bool visible;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void PlayOneShot(AudioClip clip, float volume) { Engine.Log("sound " + clip.name + " " + volume); }
        public void Play() { Engine.Log("sound " + clip.name); }
        public void Stop() { Engine.Log("sound " + clip.name + " stops"); }
    }
}
