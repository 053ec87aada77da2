// Stand-in for the Unity engine's bridge to Java (not the engine itself): a Java class is
// reached as the C# class of stubs/ that bears its full name, by method and field name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class AndroidJavaObject {
        internal object alvo;
        internal Type tipo;

        public AndroidJavaObject(string className, params object[] args) {
            tipo = Procurar(className);
            alvo = Activator.CreateInstance(tipo, args.Select(Desembrulhar).ToArray());
        }

        protected AndroidJavaObject(Type tipo, object alvo) {
            this.tipo = tipo;
            this.alvo = alvo;
        }

        protected static Type Procurar(string nome) {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(nome)).FirstOrDefault(t => t != null)
                ?? throw new Exception("java.lang.ClassNotFoundException: " + nome);
        }

        public void Call(string methodName, params object[] args) {
            Invocar(methodName, args, false);
        }

        public T Call<T>(string methodName, params object[] args) {
            return Converter<T>(Invocar(methodName, args, false));
        }

        public T CallStatic<T>(string methodName, params object[] args) {
            return Converter<T>(Invocar(methodName, args, true));
        }

        public T GetStatic<T>(string fieldName) {
            return Converter<T>(tipo.GetField(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null));
        }

        private object Invocar(string nome, object[] args, bool estatico) {
            object[] valores = args.Select(Desembrulhar).ToArray();
            // The method picked is the first public one with this name, static or not as asked,
            // and this argument count, whatever the argument types; Unity picks it by the Java
            // signature built from the argument types.
            MethodInfo metodo = tipo.GetMethods().First(m => m.Name == nome && m.IsStatic == estatico && m.GetParameters().Length == valores.Length);
            return metodo.Invoke(estatico ? null : alvo, valores);
        }

        private static object Desembrulhar(object o) {
            return o is AndroidJavaObject j ? j.alvo : o;
        }

        private static T Converter<T>(object valor) {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(valor == null ? null : new AndroidJavaObject(valor.GetType(), valor));
            return (T)valor;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(Procurar(className), null) {
        }
    }
}
