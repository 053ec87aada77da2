// Stand-in for the Unity engine's UI and events (not the engine itself): nothing is drawn; the
// host taps buttons and toggles by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events {

    /// <summary>
    /// Setting Toggle.isOn here is a plain field write that fires no onValueChanged, unlike Unity,
    /// whose isOn setter invokes it.
    /// </summary>
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase {
        protected List<Delegate> ouvintes = new List<Delegate>();

        // A copied object's event calls the copy's own scripts.
        internal UnityEventBase Clonar(Dictionary<Object, Object> mapa) {
            UnityEventBase copia = (UnityEventBase)Activator.CreateInstance(GetType());
            copia.ouvintes = ouvintes.Select(d => d.Target is Object o && mapa.ContainsKey(o) ? Delegate.CreateDelegate(d.GetType(), mapa[o], d.Method) : d).ToList();
            return copia;
        }
    }

    public class UnityEvent : UnityEventBase {
        public void AddListener(UnityAction call) {
            ouvintes.Add(call);
        }

        public void Invoke() {
            foreach (UnityAction a in ouvintes.ToList()) a();
        }
    }

    public class UnityEvent<T0> : UnityEventBase {
        public void AddListener(UnityAction<T0> call) {
            ouvintes.Add(call);
        }

        public void Invoke(T0 arg0) {
            foreach (UnityAction<T0> a in ouvintes.ToList()) a(arg0);
        }
    }
}

namespace UnityEngine.UI {

    public class Graphic : Behaviour {
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Graphic {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic {
        public string text = "";
        public int fontSize = 40;
    }

    public class Button : Behaviour {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent {
        }
    }

    public class Toggle : Behaviour {
        public bool isOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public class ToggleEvent : Events.UnityEvent<bool> {
        }
    }
}
