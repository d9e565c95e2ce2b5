// Stand-in for Unity's value types, assets and small components (Vector2, Vector3, Quaternion,
// Color, Sprite, Texture2D, AudioClip, AudioSource, ParticleSystem, Animator, GUITexture). No
// renderer or audio device: art is a named placeholder and a played clip is printed. Not Unity's code.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, OSXEditor, IPhonePlayer, Android, WindowsEditor, LinuxEditor }

    public enum KeyCode { None, Escape }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float d)
        {
            return new Vector2(v.x * d, v.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            // Gives a struct with no components, whereas Unity's identity is the rotation (0, 0,
            // 0, 1).
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f); }
        }
    }

    /// <summary>Blank art: only its name.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>Blank art: only its name.</summary>
    public class Texture2D : Object
    {
        /// <summary>
        /// The width and height are ignored and no pixels are kept, unlike Unity, which creates a
        /// texture of that size.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    /// <summary>A blank clip that lasts one second.</summary>
    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip reports one second here, while Unity reports the clip's real length.
        /// </summary>
        public float length
        {
            get { return 1f; }
        }
    }

    /// <summary>Prints each clip it plays, unless muted.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        [NonSerialized] double playAt = -1;

        public void Play()
        {
            Sound(clip);
        }

        public void PlayDelayed(float delay)
        {
            playAt = Host.now + delay;
        }

        public void Stop()
        {
            playAt = -1;
        }

        /// <summary>
        /// The volume scale is ignored; the clip is only printed.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Sound(clip);
        }

        void Update()
        {
            if (playAt >= 0 && Host.now >= playAt)
            {
                playAt = -1;
                Sound(clip);
            }
        }

        void Sound(AudioClip played)
        {
            if (!mute && played)
                Host.Print("sound: " + played.name);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true)
        {
            isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
        public Color color = Color.white;
    }
}
