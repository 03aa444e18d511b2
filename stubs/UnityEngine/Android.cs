// Stand-in for Unity's Android bridge (not Unity): there is no JVM, so each object records the
// calls made on it, and startActivity prints the intent it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        // Returns this object where an object is asked for, as the intent's setters do.
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "startActivity")
                Console.WriteLine(className + " starts " + args[0]);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Member<T>(fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Member<T>(methodName + "(" + string.Join(", ", args) + ")");
        }

        // A static member stands for its own name: a string or an object of that name.
        T Member<T>(string member)
        {
            string path = className + "." + member;
            return (T)(typeof(T) == typeof(string) ? path : (object)new AndroidJavaObject(path));
        }

        public override string ToString()
        {
            return calls.Count == 0 ? className : className + " { " + string.Join(", ", calls) + " }";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
