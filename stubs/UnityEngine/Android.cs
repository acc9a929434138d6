// Stand-in for the Android device: no Java runs here. Every call is kept, with its class, method and arguments,
// in Player.androidCalls; Java's calls back into C# come through AndroidJavaProxy.Invoke.
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Record("new", args);
		}

		protected AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Record<T>(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Record<T>(methodName, args); }
		public T GetStatic<T>(string fieldName) { return Record<T>(fieldName, null); }
		public void SetStatic<T>(string fieldName, T value) { Record(fieldName + " = " + value, null); }

		void Record(string member, object[] args)
		{
			var call = new AndroidCall { className = className, member = member, args = args };
			Player.androidCalls.Add(call);
			Player.output.Add("native " + call);
		}

		// What Java would hand back: an object standing for the result, or the type's default.
		T Record<T>(string member, object[] args)
		{
			Record(member, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default(T);
		}

		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AndroidJavaProxy
	{
		public readonly string javaInterface;

		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

		// What Unity does when Java calls the interface: the C# method of that name runs.
		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
			return null;
		}

		public override string ToString() { return javaInterface; }
	}

	public class AndroidCall
	{
		public string className, member;
		// Null for a field.
		public object[] args;

		public override string ToString()
		{
			return className + "." + member + (args == null ? "" : "(" + string.Join(", ", args.Select(a => a is string[] s ? "[" + string.Join(", ", s) + "]" : a)) + ")");
		}
	}
}
