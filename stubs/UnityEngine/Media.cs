// Stand-in for the Unity engine: cameras, renderers, canvases, textures and audio sources. Nothing is
// drawn or heard; each holds its state.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Canvas : Behaviour { }

    public class Texture : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1;
        public float volume { get; set; } = 1;
        public float minDistance { get; set; } = 1;
        public float dopplerLevel { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
