// Stand-in for the Unity engine's player loop (not the engine itself): frames in game time,
// the scripts' callbacks, coroutines, trigger contacts, scenes built by the host and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public static class Motor {
        /// <summary>
        /// The scene builders, by scene name. The host registers one for each scene.
        /// </summary>
        public static readonly Dictionary<string, Action> cenas = new Dictionary<string, Action>();
        public static string cenaAtual;
        public static int cargas;
        public static bool terminado;

        internal static List<GameObject> objetos = new List<GameObject>();
        internal static List<Object> aDestruir = new List<Object>();
        internal static List<string> capturas = new List<string>();
        internal static List<AsyncOperation> carregamentos = new List<AsyncOperation>();
        internal static string cenaPedida;
        private static List<Rotina> rotinas = new List<Rotina>();
        private static HashSet<(Collider2D, Collider2D)> contactos = new HashSet<(Collider2D, Collider2D)>();
        private static bool construindo;
        private static Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        private class Rotina {
            public MonoBehaviour dono;
            public IEnumerator passos;
            public float ate;
            public bool parada;
        }

        /// <summary>
        /// A new world: no objects, the data folder as persistentDataPath, a 1080×1920 screen.
        /// </summary>
        public static void Reiniciar(string pastaDados, string pastaAssets) {
            foreach (GameObject g in objetos) g.destruido = true;
            objetos.Clear(); aDestruir.Clear(); capturas.Clear(); carregamentos.Clear();
            rotinas.Clear(); contactos.Clear();
            cenaPedida = cenaAtual = null;
            terminado = false;
            Application.persistentDataPath = pastaDados;
            Directory.CreateDirectory(pastaDados);
            Application.dataPath = pastaAssets;
            Screen.SetResolution(1080, 1920, true);
            Screen.sleepTimeout = Application.targetFrameRate = 0;
            Input.teclas.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            Random.gerador = new System.Random(1);
            PlayerPrefs.Carregar();
        }

        /// <summary>
        /// Takes an object out of the world as a prefab: it does not run; Instantiate copies it.
        /// </summary>
        public static GameObject Modelo(GameObject g) {
            foreach (GameObject o in g.transform.Arvore()) objetos.Remove(o);
            return g;
        }

        /// <summary>
        /// One frame of 1/60 s: Start, Update, coroutines, triggers, LateUpdate, audio, then the
        /// destroyed objects go and a requested scene is loaded.
        /// </summary>
        public static void Frame() {
            foreach (MonoBehaviour m in Comportamentos()) {
                if (!m.iniciado && m.acordado && Vivo(m)) {
                    m.iniciado = true;
                    Chamar(m, "Start");
                }
            }
            foreach (MonoBehaviour m in Comportamentos()) {
                if (m.iniciado && Vivo(m)) Chamar(m, "Update");
            }
            foreach (Rotina r in rotinas.ToList()) {
                if (!r.parada && Time.time >= r.ate && !(r.passos.Current is AsyncOperation op && !op.isDone)) Avancar(r);
            }
            rotinas.RemoveAll(r => r.parada);
            // Triggers are checked after Update and the coroutines; in Unity the physics step and
            // its trigger messages come before Update.
            Contactos();
            foreach (MonoBehaviour m in Comportamentos()) {
                if (m.iniciado && Vivo(m)) Chamar(m, "LateUpdate");
            }
            foreach (AudioSource a in Ativos().SelectMany(g => g.componentes.OfType<AudioSource>()).ToList()) {
                a.Avancar(Time.deltaTime);
            }
            Input.teclas.Clear();
            Time.time += Time.deltaTime;
            FimFrame();
            Time.frameCount++;
        }

        internal static IEnumerable<GameObject> Ativos() {
            return objetos.Where(g => !g.destruido && g.activeInHierarchy);
        }

        private static List<MonoBehaviour> Comportamentos() {
            return Ativos().SelectMany(g => g.componentes.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Vivo(MonoBehaviour m) {
            return m.enabled && !m.gameObject.destruido && m.gameObject.activeInHierarchy;
        }

        // An exception in a script is logged and the frame goes on, as in the engine.
        private static void Chamar(MonoBehaviour m, string nome, params object[] args) {
            Type tipo = m.GetType();
            if (!metodos.TryGetValue((tipo, nome), out MethodInfo metodo)) {
                metodo = tipo.GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                metodos[(tipo, nome)] = metodo;
            }
            try {
                metodo?.Invoke(m, args);
            }
            catch (TargetInvocationException e) {
                Erro(e.InnerException, tipo.Name + "." + nome);
            }
        }

        private static void Erro(Exception e, string onde) {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + onde + ")");
        }

        // Awake, then OnEnable, for each script of an object that has just become active.
        internal static void Ativado(GameObject g) {
            if (construindo) return;
            foreach (GameObject o in g.transform.Arvore().ToList()) Acordar(o);
        }

        private static void Acordar(GameObject g) {
            foreach (MonoBehaviour m in g.componentes.OfType<MonoBehaviour>().ToList()) {
                if (!g.activeInHierarchy) return;
                if (!m.acordado) {
                    m.acordado = true;
                    Chamar(m, "Awake");
                }
                if (m.enabled && g.activeInHierarchy) Chamar(m, "OnEnable");
            }
        }

        // Coroutines stop when their object is no longer active.
        internal static void Desativado() {
            foreach (Rotina r in rotinas) {
                if (!r.dono.gameObject.activeInHierarchy || r.dono.gameObject.destruido) r.parada = true;
            }
        }

        internal static Coroutine IniciarRotina(MonoBehaviour dono, IEnumerator passos) {
            Rotina r = new Rotina { dono = dono, passos = passos };
            rotinas.Add(r);
            Avancar(r);
            return new Coroutine();
        }

        private static void Avancar(Rotina r) {
            try {
                r.parada = !r.passos.MoveNext();
            }
            catch (Exception e) {
                r.parada = true;
                Erro(e, r.dono.GetType().Name + " coroutine");
            }
            // Only WaitForSeconds and an unfinished AsyncOperation hold a coroutine; anything else
            // it yields, a Coroutine included, resumes it the next frame, while Unity waits for a
            // yielded coroutine to finish.
            if (!r.parada && r.passos.Current is WaitForSeconds espera) r.ate = Time.time + espera.segundos - 0.0001f;
        }

        // Objects that overlap this frame and did not the frame before get OnTriggerEnter2D.
        private static void Contactos() {
            List<Collider2D> cols = Ativos().SelectMany(g => g.componentes.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> agora = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++) {
                for (int j = i + 1; j < cols.Count; j++) {
                    // Any two enabled colliders on different objects that overlap count, with no
                    // check for a Rigidbody2D or for isTrigger, both of which Unity needs; no
                    // OnTriggerStay2D or OnTriggerExit2D is sent.
                    if (cols[i].gameObject != cols[j].gameObject && cols[i].Sobrepoe(cols[j])) agora.Add((cols[i], cols[j]));
                }
            }
            foreach ((Collider2D a, Collider2D b) in agora.Except(contactos).ToList()) {
                if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                foreach (MonoBehaviour m in a.gameObject.componentes.OfType<MonoBehaviour>().ToList()) Chamar(m, "OnTriggerEnter2D", b);
                foreach (MonoBehaviour m in b.gameObject.componentes.OfType<MonoBehaviour>().ToList()) Chamar(m, "OnTriggerEnter2D", a);
            }
            contactos = agora;
        }

        private static void FimFrame() {
            Limpar();
            foreach (string c in capturas) ScreenCapture.Gravar(Path.Combine(Application.persistentDataPath, c));
            capturas.Clear();
            string cena = cenaPedida;
            cenaPedida = null;
            AsyncOperation op = carregamentos.FirstOrDefault(o => o.allowSceneActivation && o.frame < Time.frameCount);
            if (cena == null && op != null) {
                cena = op.cena;
                op.isDone = true;
            }
            if (cena != null) Carregar(cena);
        }

        private static void Limpar() {
            // Destroyed objects and components get no OnDisable or OnDestroy, which Unity sends.
            foreach (Object o in aDestruir.ToList()) {
                if (o is GameObject g) {
                    foreach (GameObject d in g.transform.Arvore()) {
                        d.destruido = true;
                        objetos.Remove(d);
                    }
                    g.transform.SetParent(null, false);
                }
                else {
                    o.destruido = true;
                    ((Component)o).gameObject.componentes.Remove((Component)o);
                }
            }
            aDestruir.Clear();
            Desativado();
        }

        // Loading a scene drops every object not kept by DontDestroyOnLoad and builds the new one;
        // its scripts wake only once the builder has wired every field.
        private static void Carregar(string nome) {
            if (!cenas.ContainsKey(nome)) {
                Console.WriteLine("Scene '" + nome + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Console.WriteLine("[Cena] " + nome);
            aDestruir.AddRange(objetos.Where(g => g.transform.parent == null && !g.mantido));
            Limpar();
            carregamentos.Clear();
            cenaAtual = nome;
            cargas++;
            int inicio = objetos.Count;
            construindo = true;
            try {
                cenas[nome]();
            }
            finally {
                construindo = false;
            }
            foreach (GameObject g in objetos.Skip(inicio).ToList()) {
                if (g.activeInHierarchy) Acordar(g);
            }
            Limpar();
        }

        // Copies an object with its children and components; the copy's references to parts of
        // the original point at the copy's own parts.
        internal static GameObject Copiar(GameObject original) {
            Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
            GameObject copia = CopiarArvore(original, mapa);
            copia.name = original.name + "(Clone)";
            foreach (Component c in mapa.Values.OfType<Component>()) {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        object v = f.GetValue(c);
                        if (v is Object o && mapa.TryGetValue(o, out Object novo)) f.SetValue(c, novo);
                        if (v is Events.UnityEventBase e) f.SetValue(c, e.Clonar(mapa));
                    }
                }
            }
            if (!construindo) Ativado(copia);
            return copia;
        }

        private static GameObject CopiarArvore(GameObject o, Dictionary<Object, Object> mapa) {
            GameObject g = new GameObject(o.name) { tag = o.tag, ativo = o.ativo };
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localScale = o.transform.localScale;
            g.transform.rotation = o.transform.rotation;
            mapa[o] = g;
            mapa[o.transform] = g.transform;
            foreach (Component c in o.componentes.Where(c => !(c is Transform))) {
                Component k = c.Clonar();
                k.gameObject = g;
                g.componentes.Add(k);
                mapa[c] = k;
            }
            foreach (Transform f in o.transform.filhos) {
                GameObject filho = CopiarArvore(f.gameObject, mapa);
                filho.transform.pai = g.transform;
                g.transform.filhos.Add(filho.transform);
            }
            return g;
        }
    }
}
