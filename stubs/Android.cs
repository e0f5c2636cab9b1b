// Stand-in for Unity's Android bridge and the device behind it: no Java runs; each Java call is
// logged with its class, method and arguments, and a java.util.HashMap keeps the pairs put into it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		static readonly List<AndroidJavaObject> handles = new List<AndroidJavaObject>();
		readonly string className;
		readonly object[] args;
		readonly IntPtr handle;
		readonly Dictionary<string, string> map = new Dictionary<string, string>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
			handles.Add(this);
			handle = (IntPtr)handles.Count;
		}

		internal static AndroidJavaObject Of(IntPtr handle) { return handles[(int)handle - 1]; }

		public void CallStatic(string methodName, params object[] args)
		{
			Call(methodName, Array.ConvertAll(args, a => a.ToString()));
		}

		// A static field reads as an object named after it, such as UnityPlayer.currentActivity.
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}

		public IntPtr GetRawObject() { return handle; }
		public IntPtr GetRawClass() { return handle; }

		// A Java method, static or through AndroidJNI; "put" fills a map.
		internal void Call(string methodName, string[] values)
		{
			Debug.Log("Java " + className + "." + methodName + "(" + string.Join(", ", values) + ")");
			if (methodName == "put")
				map[values[0]] = values[1];
		}

		public void Dispose() { }

		public override string ToString()
		{
			if (className == "java.lang.String")
				return (string)args[0];
			if (className == "java.util.HashMap")
				return "{" + string.Join(", ", map.Select(p => p.Key + "=" + p.Value)) + "}";
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public struct jvalue
	{
		public IntPtr l;
	}

	public static class AndroidJNIHelper
	{
		internal static readonly List<string> methods = new List<string>();

		public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature)
		{
			methods.Add(methodName);
			return (IntPtr)methods.Count;
		}

		public static jvalue[] CreateJNIArgArray(object[] args)
		{
			return Array.ConvertAll(args, a => new jvalue { l = ((AndroidJavaObject)a).GetRawObject() });
		}
	}

	public static class AndroidJNI
	{
		public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
		{
			string[] values = Array.ConvertAll(args, a => AndroidJavaObject.Of(a.l).ToString());
			AndroidJavaObject.Of(obj).Call(AndroidJNIHelper.methods[(int)methodID - 1], values);
			return IntPtr.Zero;
		}
	}
}
