// Stand-in for the Unity engine: art and sound. Art is a blank placeholder: a sprite or a clip is just its name.
// A sound that starts is written down in Engine.Sounds, which the start program prints.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        public void Play()
        {
            Engine.Sounds.Add(clip.name);
        }

        // No sound goes on playing here: a started sound is only written down.
        public void Stop()
        {
        }
    }
}
