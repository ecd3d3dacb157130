// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): the registry of Java objects' managed wrappers and peers, GetObject's choice of wrapper type, and managed peers: Java classes generated at run time whose methods call back into managed code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Android.Runtime {
	static unsafe class Peers {
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		// identityHashCode -> every wrapper/peer of such an object; `alive` holds the peers strongly.
		static readonly Dictionary<int, List<WeakReference<Java.Lang.Object>>> registry = new ();
		static readonly HashSet<Java.Lang.Object> alive = new ();
		static readonly Dictionary<Type, IntPtr> peerClasses = new ();
		static readonly ConcurrentDictionary<(Type, string), (Delegate, string [], string)> handlers = new ();

		internal static RegisterAttribute Reg (MemberInfo m) => (RegisterAttribute) Attribute.GetCustomAttribute (m, typeof (RegisterAttribute), false);

		// A managed peer: a type without a Register of its own (its Java class is generated), or one
		// naming a Java class of this stand-in that calls back (DoNotGenerateAcw unset).
		internal static bool IsPeer (Type t) => Reg (t) is not RegisterAttribute r || !r.DoNotGenerateAcw;

		internal static void Start ()
		{
			JNIEnv.RegisterNative ("mono/android/Managed", "invoke", "(Ljava/lang/Object;Ljava/lang/String;[Ljava/lang/Object;)Ljava/lang/Object;",
				(IntPtr) (delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) &Invoke);
			TypeManager.Start ();
		}

		static int IdentityHash (IntPtr h) =>
			JNIEnv.CallStaticIntMethod (JNIEnv.FindClass ("java/lang/System"), JNIEnv.Method ("java/lang/System", "identityHashCode", "(Ljava/lang/Object;)I", true), new JValue (h));

		internal static int Add (Java.Lang.Object o, bool peer)
		{
			int hash = IdentityHash (o.Handle);
			lock (registry) {
				if (!registry.TryGetValue (hash, out var list))
					registry [hash] = list = new ();
				list.Add (new WeakReference<Java.Lang.Object> (o));
				if (peer)
					alive.Add (o);
			}
			return hash;
		}

		internal static void Remove (Java.Lang.Object o, int hash)
		{
			lock (registry) {
				alive.Remove (o);
				if (!registry.TryGetValue (hash, out var list))
					return;
				list.RemoveAll (w => !w.TryGetTarget (out var t) || t == o);
				if (list.Count == 0)
					registry.Remove (hash);
			}
		}

		static Java.Lang.Object Find (IntPtr h, Type t)
		{
			int hash = IdentityHash (h);
			lock (registry) {
				if (!registry.TryGetValue (hash, out var list))
					return null;
				foreach (var w in list)
					if (w.TryGetTarget (out var o) && t.IsInstanceOfType (o) && o.Handle != IntPtr.Zero && JNIEnv.IsSameObject (o.Handle, h))
						return o;
			}
			return null;
		}

		// The registered wrapper/peer, else a new wrapper of the type mapped to the object's class (or its
		// nearest mapped superclass) assignable to t, else of t; interfaces and abstract classes get their invoker.
		internal static object GetObject (IntPtr h, JniHandleOwnership transfer, Type t)
		{
			if (h == IntPtr.Zero)
				return null;
			if (Find (h, t) is Java.Lang.Object known) {
				JNIEnv.Release (h, transfer);
				return known;
			}
			var type = MappedType (h, t) ?? t;
			if (type.IsInterface)
				type = type.Assembly.GetType (Reg (type).Connector.Replace ('/', '+'), true);
			else if (type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker", true);
			try {
				return Activator.CreateInstance (type, All & ~BindingFlags.Static, null, new object [] { h, transfer }, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Throw (e.InnerException);
				throw;
			}
		}

		static Type MappedType (IntPtr h, Type t)
		{
			IntPtr c = JNIEnv.GetObjectClass (h);
			while (c != IntPtr.Zero) {
				var m = TypeManager.Lookup (JNIEnv.ClassName (c));
				if (m != null && t.IsAssignableFrom (m)) {
					JNIEnv.DeleteLocalRef (c);
					return m;
				}
				IntPtr super = JNIEnv.GetSuperclass (c);
				JNIEnv.DeleteLocalRef (c);
				c = super;
			}
			return null;
		}

		// The Java class to instantiate for a managed type: its own bound class, else its generated peer class.
		internal static IntPtr ClassFor (Type type, string ctorSig)
		{
			if (Reg (type) is RegisterAttribute r)
				return JNIEnv.FindClass (r.Name);
			lock (peerClasses) {
				if (!peerClasses.TryGetValue (type, out var c))
					peerClasses [type] = c = Generate (type, ctorSig);
				return c;
			}
		}

		// Java source for a managed peer type: extends the nearest bound class, implements the bound
		// interfaces that class lacks, overrides the bound virtual methods the type overrides; every
		// method calls Managed.invoke(this, name+signature, args). Compiled and loaded by Managed.compile.
		static IntPtr Generate (Type type, string ctorSig)
		{
			var bound = type.BaseType;
			while (Reg (bound) == null)
				bound = bound.BaseType;
			string simple = new string (type.FullName.Select (c => char.IsLetterOrDigit (c) ? c : '_').ToArray ());
			var ifaces = type.GetInterfaces ().Where (i => Reg (i) != null && !i.IsAssignableFrom (bound)).ToList ();
			var src = new StringBuilder ($"package mono.peers;\npublic class {simple} extends {Dotted (Reg (bound).Name)}");
			if (ifaces.Count > 0)
				src.Append (" implements ").Append (string.Join (", ", ifaces.Select (i => Dotted (Reg (i).Name))));
			src.Append (" {\n");
			foreach (var sig in bound.GetConstructors (All).Select (Reg).Where (r => r != null).Select (r => r.Signature).Append (ctorSig).Distinct ()) {
				var (ps, _) = Parse (sig);
				src.Append ($"public {simple}({Params (ps)}) {{ super({Args (ps)}); }}\n");
			}
			var members = ifaces.SelectMany (i => i.GetMethods ()).Select (Reg).Concat (Overrides (type, bound))
				.Where (r => r != null && r.Signature != null).GroupBy (r => r.Name + r.Signature).Select (g => g.First ());
			foreach (var r in members) {
				var (ps, ret) = Parse (r.Signature);
				string call = $"mono.android.Managed.invoke(this, \"{r.Name}{r.Signature}\", new Object[] {{ {Args (ps)} }})";
				src.Append ($"public {JavaType (ret)} {r.Name}({Params (ps)}) {{ {(ret == "V" ? "" : $"return ({Boxed (ret)}) ")}{call}; }}\n");
			}
			src.Append ("}\n");
			IntPtr name = JNIEnv.NewString ("mono.peers." + simple), text = JNIEnv.NewString (src.ToString ());
			try {
				IntPtr local = JNIEnv.CallStaticObjectMethod (JNIEnv.FindClass ("mono/android/Managed"),
					JNIEnv.Method ("mono/android/Managed", "compile", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/Class;", true), new JValue (name), new JValue (text));
				IntPtr global = JNIEnv.NewGlobalRef (local);
				JNIEnv.DeleteLocalRef (local);
				return global;
			} finally {
				JNIEnv.DeleteLocalRef (name);
				JNIEnv.DeleteLocalRef (text);
			}
		}

		// Register'd virtual methods of the bound classes that the managed type (or a managed base) overrides.
		static IEnumerable<RegisterAttribute> Overrides (Type type, Type bound)
		{
			var mine = type.GetMethods (All & ~BindingFlags.Static).Where (m => !m.DeclaringType.IsAssignableFrom (bound)).Select (m => m.GetBaseDefinition ()).ToHashSet ();
			for (var b = bound; b != null; b = b.BaseType)
				foreach (var m in b.GetMethods (All | BindingFlags.DeclaredOnly))
					if (m.IsVirtual && mine.Contains (m.GetBaseDefinition ()) && Reg (m) is RegisterAttribute r)
						yield return r;
		}

		static string Dotted (string jniName) => jniName.Replace ('/', '.').Replace ('$', '.');

		// "(ILjava/lang/String;[B)V" -> (["I", "Ljava/lang/String;", "[B"], "V")
		static (string [], string) Parse (string sig)
		{
			var ps = new List<string> ();
			int i = 1;
			while (sig [i] != ')') {
				int start = i;
				while (sig [i] == '[')
					i++;
				i = sig [i] == 'L' ? sig.IndexOf (';', i) + 1 : i + 1;
				ps.Add (sig.Substring (start, i - start));
			}
			return (ps.ToArray (), sig.Substring (i + 1));
		}

		static string JavaType (string d) => d [0] switch {
			'Z' => "boolean", 'B' => "byte", 'C' => "char", 'S' => "short", 'I' => "int",
			'J' => "long", 'F' => "float", 'D' => "double", 'V' => "void",
			'[' => JavaType (d.Substring (1)) + "[]",
			_ => Dotted (d.Substring (1, d.Length - 2)),
		};

		static string Boxed (string d) => d [0] switch {
			'Z' => "Boolean", 'B' => "Byte", 'C' => "Character", 'S' => "Short", 'I' => "Integer",
			'J' => "Long", 'F' => "Float", 'D' => "Double", _ => JavaType (d),
		};

		static string Params (string [] ps) => string.Join (", ", ps.Select ((p, i) => $"{JavaType (p)} p{i}"));
		static string Args (string [] ps) => string.Join (", ", ps.Select ((p, i) => $"p{i}"));

		// Managed.invoke: finds the peer, its Register'd member and connector, unboxes the arguments by the
		// JNI signature, calls the n_ delegate and boxes its result. Managed exceptions become a pending
		// java.lang.RuntimeException; nothing may unwind into the JVM.
		[UnmanagedCallersOnly]
		static IntPtr Invoke (IntPtr env, IntPtr cls, IntPtr self, IntPtr member, IntPtr args)
		{
			try {
				var peer = Find (self, typeof (Java.Lang.Object)) ?? throw new InvalidOperationException ("No managed peer for " + JNIEnv.GetClassNameFromInstance (self));
				var (handler, ps, ret) = Handler (peer.GetType (), JNIEnv.GetString (member, JniHandleOwnership.DoNotTransfer));
				var argv = new object [ps.Length + 2];
				argv [0] = env;
				argv [1] = self;
				for (int i = 0; i < ps.Length; i++)
					argv [i + 2] = Unbox (JNIEnv.GetObjectArrayElement (args, i), ps [i]);
				object r;
				try {
					r = handler.DynamicInvoke (argv);
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Throw (e.InnerException);
					throw;
				}
				return Box (r, ret);
			} catch (Exception e) {
				try { JNIEnv.ThrowNew ("java/lang/RuntimeException", e.ToString ()); } catch { }
				return IntPtr.Zero;
			}
		}

		// The Register attribute with this name+signature on the type's methods (accessors included), then its
		// interfaces'; the connector "GetXHandler[:Type, Assembly]" (no type: the member's declaring type).
		static (Delegate, string [], string) Handler (Type type, string member) => handlers.GetOrAdd ((type, member), k => {
			var classMethods = Hierarchy (type).SelectMany (t => t.GetMethods (All | BindingFlags.DeclaredOnly));
			foreach (var m in classMethods.Concat (type.GetInterfaces ().SelectMany (i => i.GetMethods ())))
				if (Reg (m) is RegisterAttribute r && r.Name + r.Signature == member && !string.IsNullOrEmpty (r.Connector)) {
					var parts = r.Connector.Split (':', 2);
					var holder = parts.Length > 1 ? Type.GetType (parts [1].Replace ('/', '+'), true) : m.DeclaringType;
					var (ps, ret) = Parse (r.Signature);
					return ((Delegate) holder.GetMethod (parts [0], All).Invoke (null, null), ps, ret);
				}
			throw new MissingMethodException (type.FullName, member);
		});

		static IEnumerable<Type> Hierarchy (Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				yield return t;
		}

		static object Unbox (IntPtr v, string d) => d [0] switch {
			'Z' => JNIEnv.CallBooleanMethod (v, JNIEnv.Method ("java/lang/Boolean", "booleanValue", "()Z")),
			'I' => JNIEnv.CallIntMethod (v, JNIEnv.Method ("java/lang/Number", "intValue", "()I")),
			'J' => JNIEnv.CallLongMethod (v, JNIEnv.Method ("java/lang/Number", "longValue", "()J")),
			'L' or '[' => v,
			_ => throw new NotSupportedException ("JNI type " + d),
		};

		static IntPtr Box (object r, string d) => d [0] switch {
			'V' => IntPtr.Zero,
			'Z' => ValueOf ("java/lang/Boolean", "(Z)Ljava/lang/Boolean;", new JValue ((bool) r)),
			'I' => ValueOf ("java/lang/Integer", "(I)Ljava/lang/Integer;", new JValue ((int) r)),
			'J' => ValueOf ("java/lang/Long", "(J)Ljava/lang/Long;", new JValue ((long) r)),
			'L' or '[' => (IntPtr) r,
			_ => throw new NotSupportedException ("JNI type " + d),
		};

		static IntPtr ValueOf (string cls, string sig, JValue v) => JNIEnv.CallStaticObjectMethod (JNIEnv.FindClass (cls), JNIEnv.Method (cls, "valueOf", sig, true), v);
	}
}
