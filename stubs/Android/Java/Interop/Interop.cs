/*
 * Stand-in of Java.Interop: the peer-members table that generated bindings call through
 * (constructors, instance and static methods by "name.(signature)" keys), JNI argument values,
 * object references, the event helper and the type manager that each part's registrations fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
        IntPtr Handle { get; }
    }

    public readonly struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public readonly struct JniArgumentValue
    {
        internal readonly long Raw;

        JniArgumentValue(long raw, int _)
        {
            Raw = raw;
        }

        public JniArgumentValue(bool value) : this(value ? 1L : 0L, 0) { }
        public JniArgumentValue(int value) : this(value, 0) { }
        public JniArgumentValue(long value) : this(value, 0) { }
        public JniArgumentValue(float value) : this(BitConverter.SingleToInt32Bits(value), 0) { }
        public JniArgumentValue(double value) : this(BitConverter.DoubleToInt64Bits(value), 0) { }
        public JniArgumentValue(IntPtr value) : this((long)value, 0) { }
        public JniArgumentValue(JniObjectReference value) : this((long)value.Handle, 0) { }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public JniObjectReference PeerReference => new JniObjectReference(JNIEnv.FindClass(Name));
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }

        internal static unsafe long[] Raw(string encoded, JniArgumentValue* args)
        {
            var raw = new long[JNIEnv.Count(encoded.Substring(encoded.IndexOf('(')))];
            for (var i = 0; i < raw.Length; i++)
                raw[i] = args[i].Raw;
            return raw;
        }

        internal static (string Name, string Sig) Split(string encoded)
        {
            var dot = encoded.IndexOf(".(", StringComparison.Ordinal);
            return (encoded.Substring(0, dot), encoded.Substring(dot + 1));
        }
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers members;

        internal JniInstanceMethods(JniPeerMembers members)
        {
            this.members = members;
        }

        /// <summary>
        /// In this stub, declaringType is ignored. The class is always this table's
        /// JniPeerTypeName, and the object is built at once with its constructor. Java.Interop
        /// looks up the class through declaringType and may only allocate the object here.
        /// </summary>
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            var java = JNIEnv.Construct(members.JniPeerTypeName, constructorSignature, JniPeerMembers.Raw(constructorSignature, parameters));
            return new JniObjectReference(JNIEnv.NewRef(java));
        }

        /// <summary>
        /// This is empty in this stub because StartCreateInstance has already run the constructor.
        /// Java.Interop runs the Java constructor on the allocated object here when
        /// StartCreateInstance only allocated it.
        /// </summary>
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
        }

        object Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            var (name, sig) = JniPeerMembers.Split(encodedMember);
            return JNIEnv.Call(JNIEnv.ToJava(self.Handle), name, sig, JNIEnv.Unpack(sig, JniPeerMembers.Raw(sig, parameters)));
        }

        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Invoke(encodedMember, self, parameters);
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32(Invoke(encodedMember, self, parameters));

        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return new JniObjectReference(JNIEnv.ToHandle(Invoke(encodedMember, self, parameters)));
        }
    }

    public sealed unsafe class JniStaticMethods
    {
        readonly JniPeerMembers members;

        internal JniStaticMethods(JniPeerMembers members)
        {
            this.members = members;
        }

        object Invoke(string encodedMember, JniArgumentValue* parameters)
        {
            var (name, sig) = JniPeerMembers.Split(encodedMember);
            return JNIEnv.CallStatic(members.JniPeerTypeName, name, sig, JNIEnv.Unpack(sig, JniPeerMembers.Raw(sig, parameters)));
        }


        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
        {
            return new JniObjectReference(JNIEnv.ToHandle(Invoke(encodedMember, parameters)));
        }
    }

    /// <summary>Event subscription on top of a Java listener setter, as generated events use it.</summary>
    public static class EventHelper
    {
        /// <summary>Reuses the live implementor, or creates one and hands it to the setter, then adds the handler.</summary>
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        /// <summary>Removes the handler; once the implementor is empty the listener is detached and the implementor dropped.</summary>
        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null)
                return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(impl);
                implementor = null;
                impl.Dispose();
            }
        }
    }

    /// <summary>Java-to-managed type lookups, filled by each part's __TypeRegistrations.RegisterPackages().</summary>
    public static class TypeManager
    {
        static readonly List<(string Package, Converter<string, Type> Lookup)> packages = new List<(string, Converter<string, Type>)>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (TypeManager.packages)
                for (var i = 0; i < packages.Length; i++)
                    TypeManager.packages.Add((packages[i], lookups[i]));
        }

        /// <summary>The managed type name that a "java/Name:Managed.Name" table gives a Java class ('/' of nesting as '+').</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            var prefix = javaType + ":";
            var row = mappings.FirstOrDefault(m => m.StartsWith(prefix, StringComparison.Ordinal));
            return row?.Substring(prefix.Length).Replace('/', '+');
        }

        public static Type GetJavaToManagedType(string javaClass)
        {
            var slash = javaClass.LastIndexOf('/');
            var package = slash < 0 ? "" : javaClass.Substring(0, slash);
            (string Package, Converter<string, Type> Lookup)[] rows;
            lock (packages)
                rows = packages.ToArray();
            return rows.Where(p => p.Package == package).Select(p => p.Lookup(javaClass)).FirstOrDefault(t => t != null);
        }
    }
}
