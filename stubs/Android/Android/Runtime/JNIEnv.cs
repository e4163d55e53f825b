/*
 * Stand-in of Android.Runtime.JNIEnv: the in-process "Java VM". A handle table maps each IntPtr
 * to a Java object - a replacement class from stubs/java (Java class com/x/Y$Z is the C# type
 * com.x.Y.Z), a Java string (a C# string), a class object, or, where the Java object is a
 * stand-in Android object or a managed implementor, its managed peer itself. Calls are served by
 * reflection: a replacement by its Java method name, a managed peer by its [Register] name and
 * signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Java.Interop;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        sealed class Entry
        {
            public object Java;
            public Java.Lang.Object Peer;
            public string Class;
        }

        sealed class JavaClass
        {
            public string Name;
        }

        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, Entry> table = new Dictionary<IntPtr, Entry>();
        static readonly ConditionalWeakTable<object, object> handles = new ConditionalWeakTable<object, object>();
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly List<(string Name, string Sig)> methods = new List<(string, string)> { (null, null) };
        static long next = 0x1000;

        /// <summary>Registers a Java object (null: the peer bound next is its own Java object).</summary>
        public static IntPtr NewRef(object java, Type peerType = null)
        {
            lock (gate)
            {
                if (java != null && handles.TryGetValue(java, out var known))
                    return (IntPtr)known;
                var handle = new IntPtr(next += 8);
                table[handle] = new Entry { Java = java, Class = java == null ? JavaName(peerType) : JavaName(java.GetType()) };
                if (java != null)
                    handles.Add(java, handle);
                return handle;
            }
        }

        /// <summary>Binds a managed peer to a handle; the first keeps it (a wrapper made later over the handle, an Invoker, does not take it over).</summary>
        internal static void Bind(IntPtr handle, Java.Lang.Object peer)
        {
            lock (gate)
                if (table.TryGetValue(handle, out var e))
                    e.Peer ??= peer;
        }

        /// <summary>The Java object behind a handle.</summary>
        public static object ToJava(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate)
                return table.TryGetValue(handle, out var e) ? e.Java ?? e.Peer : throw new ArgumentException("stale JNI handle " + handle);
        }

        /// <summary>The handle of a Java object, registering it when new.</summary>
        public static IntPtr ToHandle(object java)
        {
            if (java == null)
                return IntPtr.Zero;
            if (java is string s)
                return NewString(s);
            if (java is Java.Lang.Object o && ReferenceEquals(ToJava(o.Handle), o))
                return o.Handle;
            return NewRef(java);
        }

        /// <summary>The managed peer of a Java object (null when it has none yet).</summary>
        public static Java.Lang.Object PeerOf(object java)
        {
            if (java is Java.Lang.Object o)
                return o;
            lock (gate)
                return java != null && handles.TryGetValue(java, out var h) ? table[(IntPtr)h].Peer : null;
        }

        /// <summary>The peer for a handle, made through the registered binding type when missing.</summary>
        public static object GetPeer(IntPtr handle, Type wanted)
        {
            if (handle == IntPtr.Zero)
                return null;
            Entry e;
            lock (gate)
                e = table[handle];
            if (e.Peer != null && wanted.IsInstanceOfType(e.Peer))
                return e.Peer;
            if (e.Java != null && wanted.IsInstanceOfType(e.Java))
                return e.Java;
            var type = ManagedType(e.Class, wanted);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            return ctor.Invoke(new object[] { handle, JniHandleOwnership.DoNotTransfer });
        }

        static Type ManagedType(string javaClass, Type wanted)
        {
            var type = TypeManager.GetJavaToManagedType(javaClass);
            if (type != null && wanted.IsAssignableFrom(type))
                return type;
            var reg = wanted.GetCustomAttribute<RegisterAttribute>();
            if (wanted.IsInterface && reg?.Connector is string inv && inv.Length > 0)
                return wanted.Assembly.GetType(inv.Replace('/', '+'), true);
            if (wanted.IsAbstract)
                return wanted.Assembly.GetType(wanted.FullName + "Invoker", true);
            return wanted;
        }

        internal static string JavaName(Type type)
        {
            if (type == null)
                return "java/lang/Object";
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute r)
                    return r.Name;
            return (type.FullName ?? type.Name).Replace('.', '/').Replace('+', '$');
        }

        /// <summary>The replacement type of a Java class name, from the stubs/java assembly.</summary>
        public static Type JavaType(string javaClass)
        {
            var name = javaClass.Replace('/', '.').Replace('$', '+');
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Append(LoadJavaLibs()))
                if (asm?.GetType(name) is Type t)
                    return t;
            throw new TypeLoadException("no Java class " + javaClass);
        }

        static Assembly javaLibs;
        static Assembly LoadJavaLibs()
        {
            try { return javaLibs ??= Assembly.Load("JavaLibs"); }
            catch (System.IO.FileNotFoundException) { return null; }
        }

        public static IntPtr FindClass(string javaClass)
        {
            lock (gate)
            {
                // Any class name gets a handle here, even one no type stands behind;
                // Mono.Android's FindClass throws when the class does not exist.
                if (!classes.TryGetValue(javaClass, out var h))
                    classes[javaClass] = h = NewRef(new JavaClass { Name = javaClass });
                return h;
            }
        }

        // --- creation --------------------------------------------------------------------------

        /// <summary>Creates the Java object of a class: a replacement instance, or an entry a managed peer will take.</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] args)
        {
            // Classes under mono/ get an entry with no Java object, where Mono.Android allocates a
            // real Java instance; the managed peer later fills the entry through Bind.
            if (jniClassName.StartsWith("mono/", StringComparison.Ordinal))
            {
                lock (gate)
                {
                    var h = new IntPtr(next += 8);
                    table[h] = new Entry { Class = jniClassName };
                    return h;
                }
            }
            return NewRef(Construct(jniClassName, signature, args.Select(a => a.Raw).ToArray()));
        }

        /// <summary>
        /// Empty here: in Mono.Android this runs the Java constructor on the object
        /// StartCreateInstance allocated, while in this stub StartCreateInstance has already built
        /// the object or left the bare entry.
        /// </summary>
        public static void FinishCreateInstance(IntPtr handle, string signature, params JValue[] args)
        {
        }

        internal static object Construct(string jniClassName, string signature, long[] raw)
        {
            var type = JavaType(jniClassName);
            var values = Unpack(signature, raw);
            var ctor = type.GetConstructors().First(c => c.GetParameters().Length == values.Length);
            return ctor.Invoke(Convert(values, ctor.GetParameters()));
        }

        // --- calls -----------------------------------------------------------------------------

        public static IntPtr GetMethodID(IntPtr klass, string name, string signature)
        {
            lock (gate)
            {
                // The class handle is ignored and the name is not looked up, so an unknown method
                // still gets an id instead of the NoSuchMethodError Mono.Android throws; each call
                // adds a new id, even for a name and signature already added.
                methods.Add((name, signature));
                return new IntPtr(methods.Count - 1);
            }
        }

        public static void CallVoidMethod(IntPtr handle, IntPtr methodId, JValue* args)
        {
            (string name, string sig) m;
            lock (gate)
                m = methods[(int)methodId];
            var raw = new long[Count(m.sig)];
            for (var i = 0; i < raw.Length; i++)
                raw[i] = args[i].Raw;
            Call(ToJava(handle), m.name, m.sig, Unpack(m.sig, raw));
        }

        /// <summary>Calls a Java method on a Java object with managed arguments.</summary>
        public static object Call(object target, string name, string signature, params object[] args)
        {
            if (target == null)
                throw new NullReferenceException("Java call " + name + " on null");
            MethodInfo method;
            if (target is Java.Lang.Object peer)
                method = Registered(peer.GetType(), name, signature);
            else
                method = target.GetType().GetMethods().Where(m => m.Name == name && m.GetParameters().Length == args.Length)
                    .OrderBy(m => Fits(signature, m.GetParameters()) ? 0 : 1).FirstOrDefault();
            if (method == null)
                throw new MissingMethodException(target.GetType().FullName, name + signature);
            try
            {
                return method.Invoke(method.IsStatic ? null : target, Convert(args, method.GetParameters()));
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Calls a static Java method of a class.</summary>
        public static object CallStatic(string jniClassName, string name, string signature, params object[] args)
        {
            var method = JavaType(jniClassName).GetMethods(BindingFlags.Public | BindingFlags.Static).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(null, Convert(args, method.GetParameters()));
        }

        /// <summary>The managed method that a [Register(name, signature)] on the type, a base or an interface names.</summary>
        static MethodInfo Registered(Type type, string name, string signature)
        {
            bool Match(MemberInfo m) => m.GetCustomAttributes<RegisterAttribute>().Any(r => r.Name == name && r.Signature == signature);
            foreach (var iface in type.GetInterfaces())
            {
                var map = type.GetInterfaceMap(iface);
                for (var i = 0; i < map.InterfaceMethods.Length; i++)
                    if (Match(map.InterfaceMethods[i]))
                        return map.TargetMethods[i];
            }
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var m in type.GetMethods(all))
                if (Match(m) || m.GetBaseDefinition() is MethodInfo b && Match(b))
                    return m;
            foreach (var p in type.GetProperties(all))
                foreach (var acc in p.GetAccessors(true))
                    if (Match(acc))
                        return acc;
            return null;
        }

        static object[] Convert(object[] values, ParameterInfo[] ps)
        {
            var result = new object[values.Length];
            for (var i = 0; i < values.Length; i++)
            {
                var want = ps[i].ParameterType;
                var v = values[i];
                if (v != null && !want.IsInstanceOfType(v))
                {
                    if (want == typeof(string))
                        v = v.ToString();
                    else if (want.IsEnum || want.IsPrimitive)
                        v = want.IsEnum ? Enum.ToObject(want, v) : System.Convert.ChangeType(v, want);
                    else if (PeerOf(v) is object p && want.IsInstanceOfType(p))
                        v = p;
                }
                result[i] = v;
            }
            return result;
        }

        // --- signatures ------------------------------------------------------------------------

        static IEnumerable<string> Parameters(string signature)
        {
            var s = signature.Substring(1, signature.IndexOf(')') - 1);
            for (var i = 0; i < s.Length; i++)
            {
                var start = i;
                while (s[i] == '[')
                    i++;
                if (s[i] == 'L')
                    i = s.IndexOf(';', i);
                yield return s.Substring(start, i - start + 1);
            }
        }

        internal static int Count(string signature) => Parameters(signature).Count();

        /// <summary>Whether parameters take the signature's kinds (primitive letter against object), to tell overloads of one count apart.</summary>
        static bool Fits(string signature, ParameterInfo[] ps) =>
            Parameters(signature).Zip(ps, (s, p) => (s[0] == 'L' || s[0] == '[') != (p.ParameterType.IsPrimitive || p.ParameterType.IsEnum)).All(ok => ok);

        /// <summary>Unpacks raw JNI argument values by the signature's letters.</summary>
        internal static object[] Unpack(string signature, long[] raw)
        {
            var ps = Parameters(signature).ToArray();
            var values = new object[ps.Length];
            for (var i = 0; i < ps.Length; i++)
                values[i] = Unpack(ps[i], raw[i]);
            return values;
        }

        static object Unpack(string type, long raw) => type[0] switch
        {
            'Z' => raw != 0,
            'B' => (sbyte)raw,
            'C' => (char)raw,
            'S' => (short)raw,
            'I' => (int)raw,
            'J' => raw,
            'F' => BitConverter.Int32BitsToSingle((int)raw),
            'D' => BitConverter.Int64BitsToDouble(raw),
            _ => ToJava(new IntPtr(raw)),
        };

        // --- references, strings and classes ----------------------------------------------------

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : NewRef(new JavaString(text));

        /// <summary>
        /// The transfer argument is ignored; Mono.Android's GetString releases the handle when
        /// ownership is transferred to it.
        /// </summary>
        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => ToJava(handle)?.ToString();

        /// <summary>
        /// Gives back the same handle, where Mono.Android makes a new global reference; the two
        /// delete calls below do nothing, where the real ones release the reference.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        public static void DeleteGlobalRef(IntPtr handle) { }
        public static void DeleteLocalRef(IntPtr handle) { }

        public static IntPtr GetObjectClass(IntPtr handle)
        {
            lock (gate)
                return FindClass(table[handle].Class);
        }

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass)
        {
            var name = ((JavaClass)ToJava(klass)).Name;
            var java = ToJava(handle);
            if (GetClassNameFromInstance(handle) == name.Replace('/', '.'))
                return true;
            try
            {
                return JavaType(name).IsInstanceOfType(java);
            }
            catch (TypeLoadException)
            {
                return java is Java.Lang.Object o && o.GetType().GetInterfaces().Any(i => i.GetCustomAttribute<RegisterAttribute>()?.Name == name);
            }
        }

        public static string GetClassNameFromInstance(IntPtr handle)
        {
            lock (gate)
                return table[handle].Class.Replace('/', '.');
        }

        /// <summary>A java.lang.String: its own type so that a string argument is told from other objects.</summary>
        sealed class JavaString
        {
            readonly string text;
            public JavaString(string text) => this.text = text;
            public override string ToString() => text;
        }
    }
}
