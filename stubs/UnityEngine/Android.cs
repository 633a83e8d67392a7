// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and for the Java
// classes the game calls through it. Each call goes to a C# stand-in of the Java class, which
// answers as UnitySendMessage does: a SendMessage to the named object, delivered next frame.
// - com.game.common.UnityMainActivity: the ad and billing SDK's side. Ads are only reported as
//   shown; a rewarded video reports onVideoShow, onVideoComplete and onVideoClose to "ADManager",
//   or onVideoFailed when the internet is unreachable.
//   pay is the billing stand-in: after a second it always answers unpaid (payFalse to
//   "PayManager").
// - com.unity3d.player.UnityPlayer.currentActivity: getGGtype gives the ad-frequency setting
//   (environment variable GGTYPE, 1 when unset); startActivity prints the intent.
// - android.content.Intent: its action, type and extras are kept on the intent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal object java;

		internal AndroidJavaObject(object java) { this.java = java; }

		public AndroidJavaObject(string className, params object[] args)
		{
			java = Activator.CreateInstance(JavaSide.ClassOf(className));
		}

		public void Call(string methodName, params object[] args) { JavaSide.Invoke(java.GetType(), java, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return JavaSide.Wrap<T>(JavaSide.Invoke(java.GetType(), java, methodName, args)); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;

		public AndroidJavaClass(string className) : base((object)null) { type = JavaSide.ClassOf(className); }

		public void CallStatic(string methodName, params object[] args) { JavaSide.Invoke(type, null, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return JavaSide.Wrap<T>(JavaSide.Invoke(type, null, methodName, args)); }

		public T GetStatic<T>(string fieldName)
		{
			MemberInfo m = type.GetMember(fieldName, BindingFlags.Public | BindingFlags.Static).First();
			return JavaSide.Wrap<T>(m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null));
		}
	}

	internal static class JavaSide
	{
		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
		{
			{ "com.game.common.UnityMainActivity", typeof(UnityMainActivity) },
			{ "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
			{ "android.content.Intent", typeof(Intent) },
		};

		internal static Type ClassOf(string name)
		{
			if (!classes.TryGetValue(name, out Type t))
				throw new Exception("java.lang.ClassNotFoundException: " + name);
			return t;
		}

		internal static object Invoke(Type type, object target, string name, object[] args)
		{
			object[] plain = args.Select(a => a is AndroidJavaObject o ? o.java : a).ToArray();
			MethodInfo m = type.GetMethods().FirstOrDefault(x => x.Name == name && x.GetParameters().Length == plain.Length);
			if (m == null)
				throw new Exception("java.lang.NoSuchMethodError: " + name);
			return m.Invoke(target, plain);
		}

		internal static T Wrap<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)(value == null ? null : new AndroidJavaObject(value));
			return (T)value;
		}

		// UnitySendMessage: delivered to the named active object at the start of a later frame.
		internal static void UnitySendMessage(string objectName, string method, string message, float delay = 0)
		{
			Engine.Post(() =>
			{
				GameObject go = GameObject.Find(objectName);
				if (go != null)
					go.SendMessage(method, message);
			}, delay);
		}
	}

	internal sealed class UnityMainActivity
	{
		public static void showInsert() { Debug.Log("[ads] interstitial shown"); }
		public static void showBanner() { Debug.Log("[ads] banner shown"); }

		public static void showVideo()
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log("[ads] no rewarded video: offline");
				JavaSide.UnitySendMessage("ADManager", "onVideoFailed", "");
				return;
			}
			Debug.Log("[ads] rewarded video played");
			JavaSide.UnitySendMessage("ADManager", "onVideoShow", "");
			JavaSide.UnitySendMessage("ADManager", "onVideoComplete", "");
			JavaSide.UnitySendMessage("ADManager", "onVideoClose", "");
		}

		public static void pay(int id, float price, string item)
		{
			Debug.Log("[billing] pay " + id + " " + item + " " + price + ": not paid");
			JavaSide.UnitySendMessage("PayManager", "payFalse", id.ToString(), 1f);
		}

		public static void androidToast(string text) { Debug.Log("[toast] " + text); }
		public static void exitGame() { Debug.Log("[sdk] exit dialog asked"); }
		public static void yszc() { Debug.Log("[sdk] privacy policy asked"); }
		public static void more() { Debug.Log("[sdk] more games asked"); }
		public static void enterVivoGameCenter() { Debug.Log("[sdk] game centre asked"); }
	}

	internal sealed class UnityPlayer
	{
		public static Activity currentActivity { get; } = new Activity();
	}

	internal sealed class Activity
	{
		public int getGGtype()
		{
			string v = Environment.GetEnvironmentVariable("GGTYPE");
			return string.IsNullOrEmpty(v) ? 1 : int.Parse(v);
		}

		public void startActivity(Intent intent)
		{
			Debug.Log("[activity] start " + intent.action + " " + intent.type + " " + string.Join(" ", intent.extras.Select(e => e.Key + "=" + e.Value)));
		}
	}

	internal sealed class Intent
	{
		public static readonly string ACTION_SEND = "android.intent.action.SEND";
		public static readonly string EXTRA_SUBJECT = "android.intent.extra.SUBJECT";
		public static readonly string EXTRA_TEXT = "android.intent.extra.TEXT";
		internal string action, type;
		internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();

		public Intent setAction(string a) { action = a; return this; }
		public Intent setType(string t) { type = t; return this; }
		public Intent putExtra(string name, string value) { extras[name] = value; return this; }
	}
}
