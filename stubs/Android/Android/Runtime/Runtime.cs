/*
 * Stand-in of Android.Runtime (Mono.Android): registration attributes, handle ownership, JValue,
 * the peer-members table of generated bindings, native-callback wrappers and resource-id updates.
 */
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class IntDefinitionAttribute : Attribute
    {
        public IntDefinitionAttribute(string constantMember)
        {
            ConstantMember = constantMember;
        }

        public string ConstantMember { get; }
        public string JniField { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class IntDefAttribute : Attribute
    {
        public string Type { get; set; }
        public string[] Fields { get; set; }
        public bool Flag { get; set; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct JValue
    {
        internal readonly long Raw;

        JValue(long raw)
        {
            Raw = raw;
        }

        public JValue(bool value) : this(value ? 1L : 0L) { }
        public JValue(int value) : this((long)value) { }
        public JValue(long value, bool _ = false) : this(value) { }
        public JValue(float value) : this((long)BitConverter.SingleToInt32Bits(value)) { }
        public JValue(double value) : this(BitConverter.DoubleToInt64Bits(value)) { }
        public JValue(IntPtr value) : this((long)value) { }
    }

    /// <summary>Peer-members table of an Android binding; the stand-in serves it like JniPeerMembers.</summary>
    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, where Mono.Android wraps it so that a managed exception
        /// is caught before it reaches Java.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing, where Mono.Android calls the app's generated Resource.UpdateIdValues.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
