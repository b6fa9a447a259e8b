// Stand-in for Unity's AndroidJavaClass: it finds the stand-in of a Java class by its full name in
// this assembly and calls its static methods by name, as JNI would; a name the class lacks fails
// when it is called.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        private readonly Type type;

        public AndroidJavaClass(string className)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Call(methodName, args);
        }

        private object Call(string methodName, object[] args)
        {
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static)
                ?? throw new MissingMethodException(type.FullName, methodName);
            return method.Invoke(null, args);
        }
    }
}
