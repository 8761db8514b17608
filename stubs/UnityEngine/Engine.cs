// Plain stand-in for the Unity engine, not the engine itself: the host's side of it. The host
// (example/) builds the scenes and calls Frame; this runs Start, the trigger contacts, Update,
// the Invokes and delayed Destroys, and the scene loads, in that order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Builds the scene of that name when SceneManager.LoadScene asks for it.
        /// </summary>
        public static Action<string> buildScene;

        /// <summary>
        /// Set by Application.Quit: the host's loop ends.
        /// </summary>
        public static bool quit;

        /// <summary>
        /// The names of the clips that the AudioSources have played, for the host to show.
        /// </summary>
        public static List<string> sounds = new List<string>();

        internal static List<GameObject> escena = new List<GameObject>();
        internal static List<Pendiente> pendientes = new List<Pendiente>();
        internal static HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        internal static string escenaPorCargar;
        static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();
        static double reloj;

        internal class Pendiente
        {
            public double hora;
            public MonoBehaviour script;
            public string metodo;
            public GameObject destruir;
        }

        /// <summary>
        /// The key is down in the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            teclas.Add(key);
        }

        /// <summary>
        /// Takes an object that the host made, and its children, out of the scene: a prefab, for
        /// Instantiate only.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            escena.Remove(prefab);
            foreach (Transform hijo in prefab.transform.children)
            {
                Prefab(hijo.gameObject);
            }
        }

        /// <summary>
        /// One frame of that many seconds; the game's clock runs Time.timeScale times as fast.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            reloj += Time.deltaTime;
            Arrancar();
            Contactos();
            Arrancar();
            foreach (GameObject gameObject in escena.ToArray())
            {
                foreach (Component componente in gameObject.componentes.ToArray())
                {
                    if (componente is MonoBehaviour script && script.iniciado && gameObject.activeInHierarchy)
                    {
                        Llamar(() => script.Llamar("Update", null, false));
                    }
                }
            }
            foreach (Pendiente pendiente in pendientes.ToArray())
            {
                if (pendiente.hora <= reloj && pendientes.Remove(pendiente))
                {
                    if (pendiente.destruir != null)
                    {
                        pendiente.destruir.Quitar();
                    }
                    else
                    {
                        Llamar(() =>
                        {
                            if (!pendiente.script.Llamar(pendiente.metodo, null, false))
                            {
                                Console.Error.WriteLine("Trying to Invoke method: " + pendiente.script.GetType().Name + "." + pendiente.metodo + " couldn't be called.");
                            }
                        });
                    }
                }
            }
            teclas.Clear();
            if (escenaPorCargar != null)
            {
                string nombre = escenaPorCargar;
                escenaPorCargar = null;
                foreach (GameObject gameObject in escena.ToArray())
                {
                    gameObject.Quitar();
                }
                pendientes.Clear();
                contactos.Clear();
                buildScene(nombre);
            }
        }

        internal static void Programar(float segundos, MonoBehaviour script, string metodo, GameObject destruir)
        {
            pendientes.Add(new Pendiente { hora = reloj + segundos, script = script, metodo = metodo, destruir = destruir });
        }

        /// <summary>
        /// Start, once, on each script of an active object that has not started yet.
        /// </summary>
        static void Arrancar()
        {
            foreach (GameObject gameObject in escena.ToArray())
            {
                foreach (Component componente in gameObject.componentes.ToArray())
                {
                    if (componente is MonoBehaviour script && !script.iniciado && gameObject.activeInHierarchy)
                    {
                        script.iniciado = true;
                        Llamar(() => script.Llamar("Start", null, false));
                    }
                }
            }
        }

        /// <summary>
        /// Two active colliders touch while they overlap along x; OnTriggerEnter goes to each
        /// object once, when the contact begins.
        /// </summary>
        static void Contactos()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject gameObject in escena)
            {
                Collider collider = gameObject.GetComponent<Collider>();
                if (collider != null && gameObject.activeInHierarchy)
                {
                    colliders.Add(collider);
                }
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    bool tocan = Math.Abs(a.transform.position.x - b.transform.position.x) < (a.size + b.size) / 2;
                    if (!tocan)
                    {
                        contactos.Remove((a, b));
                    }
                    else if (contactos.Add((a, b)))
                    {
                        Llamar(() => a.gameObject.Enviar("OnTriggerEnter", b, true, false));
                        Llamar(() => b.gameObject.Enviar("OnTriggerEnter", a, true, false));
                    }
                }
            }
        }

        /// <summary>
        /// As in the engine, an exception in a script is logged and the frame goes on.
        /// </summary>
        static void Llamar(Action llamada)
        {
            try
            {
                llamada();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }
    }
}
