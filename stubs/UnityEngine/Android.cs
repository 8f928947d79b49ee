// Stand-in for the Unity engine (not Unity's code): AndroidJavaClass / AndroidJavaObject. The Android ad and pay
// SDKs behind them are a stand-in that only logs: every call is written as class.method(args) through Debug.Log
// and answers the default; nothing calls back, so billing answers unpaid and a video never rewards.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        void log(string method, object[] args) { Debug.Log(className + "." + method + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => a == null ? "null" : a.ToString())) + ")"); }
        static T answer<T>(string name) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T); }
        public T Call<T>(string methodName, params object[] args) { log(methodName, args); return answer<T>(className + "." + methodName + "()"); }
        public void CallStatic(string methodName, params object[] args) { log(methodName, args); }
        public T GetStatic<T>(string fieldName) { return answer<T>(className + "." + fieldName); }
        public void Dispose() { }
        public override string ToString() { return className; }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
