// Plain stand-in for the Unity engine, not the engine itself: objects, components and their
// messages, Instantiate and Destroy, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's objects and components: a GameObject joins Engine.escena when it is built,
    /// messages and Invoke reach script methods by name through reflection, and Instantiate copies
    /// a hierarchy and repoints its inner references.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies the object, its components (with their field values) and its children into the
        /// scene. References inside the copy point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copias = new Dictionary<Object, Object>();
            GameObject copia = original.Copiar(copias);
            foreach (Object objeto in copias.Values)
            {
                if (objeto is Component componente)
                {
                    componente.Enlazar(copias);
                }
            }
            copia.name = original.name + "(Clone)";
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Destroying a component does nothing in this stub, unlike Unity, which removes the
            // component.
            if (obj is GameObject gameObject)
            {
                Engine.Programar(t, null, null, gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> componentes = new List<Component>();
        internal bool destruido;
        bool activo = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.escena.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => activo;

        internal bool activeInHierarchy => activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes here, unlike Unity, which also calls OnEnable or OnDisable.
            activo = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once on an added script; here nothing runs until Start in the
            // next Engine.Frame.
            T componente = new T();
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>()
        {
            foreach (Component componente in componentes)
            {
                if (componente is T buscado)
                {
                    return buscado;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T propio = GetComponent<T>();
            if (propio != null)
            {
                return propio;
            }
            // Inactive children are searched too, unlike Unity, which skips them by default.
            foreach (Transform hijo in transform.children)
            {
                T buscado = hijo.gameObject.GetComponentInChildren<T>();
                if (buscado != null)
                {
                    return buscado;
                }
            }
            return default;
        }

        /// <summary>
        /// Only objects in the scene that are active; prefabs and destroyed objects are not seen.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.escena)
            {
                if (gameObject.name == name && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            Enviar(methodName, null, false, true);
        }

        public void SendMessage(string methodName, object value)
        {
            Enviar(methodName, value, true, true);
        }

        /// <summary>
        /// Calls the method on every script of the object; with none, the engine logs it.
        /// </summary>
        internal void Enviar(string metodo, object valor, bool conValor, bool requerido)
        {
            bool recibido = false;
            foreach (Component componente in componentes.ToArray())
            {
                if (componente is MonoBehaviour script && script.Llamar(metodo, valor, conValor))
                {
                    recibido = true;
                }
            }
            if (!recibido && requerido)
            {
                Console.Error.WriteLine("SendMessage " + metodo + " has no receiver!");
            }
        }

        internal GameObject Copiar(Dictionary<Object, Object> copias)
        {
            GameObject copia = new GameObject(name);
            copia.tag = tag;
            copia.activo = activo;
            copias[this] = copia;
            copias[transform] = copia.transform;
            copia.transform.position = transform.position;
            copia.transform.rotation = transform.rotation;
            foreach (Component componente in componentes)
            {
                if (componente != transform)
                {
                    Component nuevo = componente.Copiar();
                    nuevo.gameObject = copia;
                    copia.componentes.Add(nuevo);
                    copias[componente] = nuevo;
                }
            }
            foreach (Transform hijo in transform.children)
            {
                hijo.gameObject.Copiar(copias).transform.SetParent(copia.transform);
            }
            return copia;
        }

        /// <summary>
        /// Takes the object and its children out of the scene and drops their pending Invokes.
        /// </summary>
        internal void Quitar()
        {
            if (destruido)
            {
                return;
            }
            destruido = true;
            Engine.escena.Remove(this);
            Engine.pendientes.RemoveAll(p => p.script != null && p.script.gameObject == this);
            foreach (Transform hijo in transform.children)
            {
                hijo.gameObject.Quitar();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }

        internal virtual Component Copiar()
        {
            return (Component)MemberwiseClone();
        }

        /// <summary>
        /// Points each field that holds a copied object at its copy.
        /// </summary>
        internal void Enlazar(Dictionary<Object, Object> copias)
        {
            for (Type tipo = GetType(); tipo != typeof(Object); tipo = tipo.BaseType)
            {
                foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (campo.GetValue(this) is Object valor && copias.TryGetValue(valor, out Object copia))
                    {
                        campo.SetValue(this, copia);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        /// <summary>
        /// Calls the method after time seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Programar(time, this, methodName, null);
        }

        /// <summary>
        /// Whether a call of that name from Invoke is still to come.
        /// </summary>
        public bool IsInvoking(string methodName)
        {
            return Engine.pendientes.Exists(pendiente => pendiente.script == this && pendiente.metodo == methodName);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        internal override Component Copiar()
        {
            MonoBehaviour copia = (MonoBehaviour)base.Copiar();
            copia.iniciado = false;
            return copia;
        }

        /// <summary>
        /// Calls the method of that name, public or private, with the value where it takes one.
        /// </summary>
        internal bool Llamar(string metodo, object valor, bool conValor)
        {
            MethodInfo elegido = null;
            foreach (MethodInfo candidato in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                int parametros = candidato.GetParameters().Length;
                if (candidato.Name == metodo && (parametros == 0 || (conValor && parametros == 1)))
                {
                    if (elegido == null || parametros == 1)
                    {
                        elegido = candidato;
                    }
                }
            }
            if (elegido == null)
            {
                return false;
            }
            object[] argumentos = elegido.GetParameters().Length == 1 ? new object[] { valor } : null;
            elegido.Invoke(this, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();

        internal Transform parent { get; private set; }

        /// <summary>
        /// Kept in the rotation; nothing here turns the object.
        /// </summary>
        public Vector3 eulerAngles
        {
            get => rotation.euler;
            set => rotation.euler = value;
        }

        /// <summary>
        /// Moves the object along the world axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            // This always moves along world axes, unlike Unity's Translate, which by default moves
            // in the object's own space.
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            // A null parent throws here, while Unity detaches the object; the old parent also
            // keeps this transform in its list, while Unity removes it.
            parent.children.Add(this);
        }
    }
}
