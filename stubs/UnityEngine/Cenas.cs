// Stand-in for the Unity engine's scenes and coroutine waits (not the engine itself): a scene is
// loaded at the end of the frame, from the builder that the host registered under its name.
namespace UnityEngine {

    public class Coroutine {
    }

    public class WaitForSeconds {
        internal float segundos;

        public WaitForSeconds(float seconds) {
            segundos = seconds;
        }
    }

    public class AsyncOperation {
        internal string cena;
        internal int frame;
        public bool allowSceneActivation = true;

        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement {

    public static class SceneManager {
        public static void LoadScene(string sceneName) {
            Motor.cenaPedida = sceneName;
        }

        // The scene loads on a later frame, once allowSceneActivation is true.
        public static AsyncOperation LoadSceneAsync(string sceneName) {
            AsyncOperation op = new AsyncOperation { cena = sceneName, frame = Time.frameCount };
            Motor.carregamentos.Add(op);
            return op;
        }
    }
}

// The scripts import this namespace; nothing of it is called.
namespace UnityEngine.Networking {

    internal static class Rede {
    }
}
