// Stand-in for UnityEngine's Android bridge (AndroidJavaObject/AndroidJavaClass/AndroidJavaRunnable): no device; every call is recorded as "Class.method", runOnUiThread runs its runnable at once.
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		/// <summary>Every call made through the stand-in, as "ClassName.method", oldest first.</summary>
		public static readonly List<string> Calls = new List<string>();

		readonly string m_ClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Record(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Record(methodName, args);
		}

		/// <summary>Returns default(T) (false for bool).</summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return default(T);
		}

		/// <summary>An AndroidJavaObject named after the field when T is AndroidJavaObject, else default(T).</summary>
		public T GetStatic<T>(string fieldName)
		{
			Calls.Add(m_ClassName + "." + fieldName);
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(fieldName);
			return default(T);
		}

		void Record(string methodName, object[] args)
		{
			Calls.Add(m_ClassName + "." + methodName);
			if (methodName == "runOnUiThread" && args != null)
			{
				foreach (object a in args)
				{
					AndroidJavaRunnable r = a as AndroidJavaRunnable;
					if (r != null)
						r();
				}
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
