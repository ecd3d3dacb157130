// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): Android.Runtime's small types and TypeManager, the Java-name -> managed-type mappings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime {
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	// A JNI jvalue: one 8-byte union slot per argument of the *MethodA calls.
	[StructLayout (LayoutKind.Explicit, Size = 8)]
	public struct JValue {
		[FieldOffset (0)] byte z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] IntPtr l;

		public JValue (bool value) : this () { z = value ? (byte) 1 : (byte) 0; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	// Types: the Java class name (interfaces: connector = invoker type). Members: JNI name, signature and
	// connector "GetXHandler[:Type, Assembly]" naming the static method that returns the n_ delegate.
	[AttributeUsage (AttributeTargets.All, Inherited = false)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) { Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public static class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class TypeManager {
		static readonly Dictionary<string, Type> own = new ();
		static readonly Dictionary<string, List<Converter<string, Type>>> packages = new ();
		static readonly HashSet<Assembly> scanned = new ();

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++) {
					if (!TypeManager.packages.TryGetValue (packages [i], out var list))
						TypeManager.packages [packages [i]] = list = new ();
					list.Add (lookups [i]);
				}
		}

		// mappings: "java/pkg/Outer$Inner:Managed.Outer/Inner"; returns "Managed.Outer+Inner" (Type.GetType's form).
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			string prefix = javaType + ":";
			var m = mappings.FirstOrDefault (s => s.StartsWith (prefix, StringComparison.Ordinal));
			return m?.Substring (prefix.Length).Replace ('/', '+');
		}

		internal static Type Lookup (string javaName)
		{
			Converter<string, Type> [] lookups;
			lock (packages) {
				if (own.TryGetValue (javaName, out var t))
					return t;
				int slash = javaName.LastIndexOf ('/');
				if (slash < 0 || !packages.TryGetValue (javaName.Substring (0, slash), out var list))
					return null;
				lookups = list.ToArray ();
			}
			return lookups.Select (l => l (javaName)).FirstOrDefault (t => t != null);
		}

		// At JVM start: this assembly's bound types map themselves; every assembly with
		// Java.Interop.__TypeRegistrations (loaded now or later) gets its RegisterPackages called.
		internal static void Start ()
		{
			lock (packages)
				foreach (var t in typeof (TypeManager).Assembly.GetTypes ())
					if (Peers.Reg (t) is RegisterAttribute r && (t.IsInterface || r.DoNotGenerateAcw))
						own [r.Name] = t;
			AppDomain.CurrentDomain.AssemblyLoad += (_, e) => Scan (e.LoadedAssembly);
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
				Scan (a);
		}

		static void Scan (Assembly a)
		{
			lock (scanned)
				if (!scanned.Add (a))
					return;
			a.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (null, null);
		}
	}
}
