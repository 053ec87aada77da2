// Stand-in for the Unity engine (not the engine itself): objects, components and the scene
// graph, with only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destruido;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) {
            bool semA = a is null || a.Morto, semB = b is null || b.Morto;
            return semA || semB ? semA && semB : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        internal virtual bool Morto { get { return destruido; } }

        public static T Instantiate<T>(T original) where T : Object {
            // A component passed here fails, as only a GameObject is copied, while Unity copies
            // the component's whole object and returns the copy's component.
            return (T)(Object)Motor.Copiar(original as GameObject);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            GameObject copia = Motor.Copiar(original as GameObject);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return (T)(Object)copia;
        }

        public static void Destroy(Object obj) {
            if (!(obj is null)) Motor.aDestruir.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj) {
            GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
            g.transform.Raiz().gameObject.mantido = true;
        }

        public static Object[] FindObjectsOfType(Type tipo) {
            return Motor.Ativos().SelectMany(g => g.componentes).Where(c => tipo.IsInstanceOfType(c)).ToArray();
        }
    }

    public class GameObject : Object {
        internal List<Component> componentes = new List<Component>();
        internal bool ativo = true, mantido;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Motor.objetos.Add(this);
        }

        public bool activeSelf { get { return ativo; } }

        public bool activeInHierarchy {
            get { return ativo && (transform.pai is null || transform.pai.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name) {
            return Motor.Ativos().FirstOrDefault(g => g.name == name);
        }

        public void SetActive(bool value) {
            bool antes = activeInHierarchy;
            ativo = value;
            if (!antes && activeInHierarchy) Motor.Ativado(this);
            if (antes && !activeInHierarchy) Motor.Desativado();
        }

        public bool CompareTag(string tag) {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>() {
            return componentes.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() {
            return transform.Arvore().Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.OfType<T>()).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        internal override bool Morto { get { return destruido || gameObject.destruido; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() {
            return gameObject.GetComponentsInChildren<T>();
        }

        public bool CompareTag(string tag) {
            return gameObject.CompareTag(tag);
        }

        internal Component Clonar() {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool acordado, iniciado;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) {
            return Motor.IniciarRotina(this, routine);
        }
    }

    public class Transform : Component {
        internal Transform pai;
        internal List<Transform> filhos = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position {
            // World position is the sum of local positions, ignoring the parents' scale and
            // rotation, which Unity applies.
            get { return pai is null ? localPosition : pai.position + localPosition; }
            set { localPosition = pai is null ? value : value - pai.position; }
        }

        public Transform parent { get { return pai; } }

        public int childCount { get { return filhos.Count; } }

        public Transform GetChild(int index) {
            return filhos[index];
        }

        public void SetParent(Transform parent, bool worldPositionStays) {
            Vector3 posicao = position;
            pai?.filhos.Remove(this);
            pai = parent;
            pai?.filhos.Add(this);
            if (worldPositionStays) position = posicao;
        }

        internal Transform Raiz() {
            return pai is null ? this : pai.Raiz();
        }

        // The object and all its descendants, parents first.
        internal IEnumerable<GameObject> Arvore() {
            return new[] { gameObject }.Concat(filhos.ToList().SelectMany(f => f.Arvore()));
        }
    }
}
