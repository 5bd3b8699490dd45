// Stands in for the Unity engine's Android bridge (no device here): a Java class is the stand-in C# class
// of the same full name in this assembly, and its members are called by reflection.
using System;
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        readonly object instance;
        readonly Type type;

        internal AndroidJavaObject(object instance, Type type)
        {
            this.instance = instance;
            this.type = type;
        }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Wrap<T>(type.GetMethod(methodName).Invoke(instance, Unwrap(args)));
        public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(type.GetMethod(methodName).Invoke(null, Unwrap(args)));
        public T GetStatic<T>(string fieldName) => Wrap<T>(type.GetField(fieldName).GetValue(null));

        static object[] Unwrap(object[] args) => args.Select(a => a is AndroidJavaObject o ? o.instance : a).ToArray();

        static T Wrap<T>(object result) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(result, result.GetType()) : (T)result;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(null, typeof(AndroidJavaClass).Assembly.GetType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className))
        {
        }
    }
}
