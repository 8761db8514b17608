// Plain stand-in for the Unity engine, not the engine itself: the components that the game's
// scripts use, keeping what they are set to instead of drawing or playing anything.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> parametros = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parametros[name] = value;
        }

        /// <summary>
        /// With no state machine to take it, a trigger stays set.
        /// </summary>
        public void SetTrigger(string name)
        {
            parametros[name] = true;
        }

        public bool GetBool(string name)
        {
            return parametros.TryGetValue(name, out bool valor) && valor;
        }

        internal override Component Copiar()
        {
            Animator copia = (Animator)base.Copiar();
            copia.parametros = new Dictionary<string, bool>(parametros);
            return copia;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Playing a clip puts its name on Engine.sounds.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Engine.sounds.Add(clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.sounds.Add(clip.name);
        }

        /// <summary>
        /// Nothing keeps sounding here, so there is nothing to stop.
        /// </summary>
        public void Stop()
        {
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The Camera on the active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in Engine.escena)
                {
                    if (gameObject.tag == "MainCamera" && gameObject.activeInHierarchy && gameObject.GetComponent<Camera>() != null)
                    {
                        return gameObject.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// A trigger as wide as size along x, centred on the object's position.
    /// </summary>
    public class Collider : Component
    {
        public float size = 1f;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue;
    }
}
