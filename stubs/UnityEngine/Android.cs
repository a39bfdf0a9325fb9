// Stands in for Unity's Android bridge: no Java here, so each call is logged and answers the default.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Debug.Log("AndroidJavaObject " + className); }
		public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject " + className + "." + methodName); }
		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return default(T); }
		public T GetStatic<T>(string fieldName) { Debug.Log("AndroidJavaClass " + className + "." + fieldName); return default(T); }
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
