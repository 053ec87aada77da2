// Stand-ins for the phone's side of sharing (not Android itself), reached through
// AndroidJavaObject by their Java names: the activity logs what the share sheet would get.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.unity3d.player {

    public class UnityPlayer {
        public static Atividade currentActivity = new Atividade();
    }

    public class Atividade {
        /// <summary>
        /// Only logs the intent; on Android, startActivity launches the activity that the intent
        /// resolves to, such as a share target.
        /// </summary>
        public void startActivity(android.content.Intent intent) {
            Debug.Log("[Partilhar] " + intent);
        }
    }
}

namespace android.content {

    public class Intent {
        public static string ACTION_SEND = "android.intent.action.SEND";
        public static string EXTRA_SUBJECT = "android.intent.extra.SUBJECT";
        public static string EXTRA_TITLE = "android.intent.extra.TITLE";
        public static string EXTRA_TEXT = "android.intent.extra.TEXT";
        public static string EXTRA_STREAM = "android.intent.extra.STREAM";

        private string acao, tipo;
        private Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent setAction(string action) {
            acao = action;
            return this;
        }

        public Intent setType(string type) {
            tipo = type;
            return this;
        }

        public Intent putExtra(string name, object value) {
            extras[name] = value;
            return this;
        }

        public override string ToString() {
            return "action=" + acao + " type=" + tipo + string.Concat(extras.Select(e => " " + e.Key.Split('.').Last() + "=" + e.Value));
        }
    }
}

namespace android.net {

    public class Uri {
        private string caminho;

        public static Uri fromFile(java.io.File file) {
            return new Uri { caminho = "file://" + file.caminho };
        }

        public override string ToString() {
            return caminho;
        }
    }
}

namespace java.io {

    public class File {
        internal string caminho;

        public File(string pathname) {
            caminho = pathname;
        }

        public bool exists() {
            return System.IO.File.Exists(caminho);
        }
    }
}
