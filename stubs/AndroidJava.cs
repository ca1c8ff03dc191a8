// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass): there is no Java side here.
// Each call is logged and kept in `calls`; the answer is the one a test set for that method in `answers`,
// else a new object where one is asked for, else default (permissions not granted, no ad ready).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<(string className, string method, object[] args)> calls = new List<(string, string, object[])>();
        public static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            calls.Add((className, methodName, args));
            if (answers.TryGetValue(methodName, out var answer))
                return (T)answer;
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default;
        }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);
        public void CallStatic(string methodName, params object[] args) => Call<object>(methodName, args);
        public T GetStatic<T>(string fieldName) => Call<T>(fieldName);

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
