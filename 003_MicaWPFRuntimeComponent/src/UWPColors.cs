/*
 * Wraps a Windows Runtime object that returns a list of system color strings so that managed code
 * can call it like an ordinary class. The public constructor activates a native instance through
 * the activation factory, and the internal constructor narrows that reference to the component's
 * interface and stores it in _inner. The instance is then registered with COM wrapper support.
 * GetSystemColors forwards through the stored reference. Equality and hashing follow the native
 * pointer, and two dictionaries used by the runtime's casting support are created lazily on first
 * access.
 */
#pragma warning disable 0105
using ABI.MicaWPFRuntimeComponent;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WinRT;

#nullable enable
namespace MicaWPFRuntimeComponent
{
    [global::WinRT.WindowsRuntimeType("MicaWPFRuntimeComponent")]
    [global::WinRT.ProjectedRuntimeClass("_default")]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    public sealed class UWPColors : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<UWPColors>
    {

        global::WinRT.IObjectReference _inner = null!;

        /// <summary>
        /// Native interface pointer behind this wrapper; ==, GetHashCode and the registration in
        /// the public constructor all rely on it.
        /// </summary>
        private nint ThisPtr => _inner?.ThisPtr ?? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;

        private global::MicaWPFRuntimeComponent.IUWPColors? _default => null;


        private global::WinRT.IObjectReference _objRef_global__MicaWPFRuntimeComponent_IUWPColors => _inner;


        /// <summary>
        /// Creates a new instance of the <see cref="UWPColors"/> type.
        /// </summary>
        /// <remarks>
        /// The object instance will be activated using the Windows Runtime activation factory for the "MicaWPFRuntimeComponent.UWPColors" type.
        /// </remarks>
        /// <exception cref="global::System.Runtime.InteropServices.COMException">
        /// Thrown if the default WinRT activation fails.
        /// </exception>
        public UWPColors() : this(global::WinRT.ActivationFactory<global::MicaWPFRuntimeComponent.UWPColors>.ActivateInstance<global::WinRT.Interop.IUnknownVftbl>())
        {
            // This runs after the chained constructor, so _inner is already set when ThisPtr is
            // read here.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }

        public static global::MicaWPFRuntimeComponent.UWPColors FromAbi(nint thisPtr)
        {
            // A zero pointer yields null instead of a wrapper around nothing.
            if (global::System.IntPtr.Zero == thisPtr)
            {
                return null;
            }
            return global::WinRT.MarshalInspectable<global::MicaWPFRuntimeComponent.UWPColors>.FromAbi(thisPtr);
        }

        internal UWPColors(global::WinRT.IObjectReference objRef)
        {
            // The narrowed reference, not objRef itself, is kept, and every later call goes
            // through it.
            _inner = objRef.As(new global::System.Guid(global::InterfaceGuids.UWPColorsGuidBytes()));
        }

        /// <summary>
        /// Wrappers compare by native pointer, and a null side counts as pointer zero, so two nulls
        /// compare equal.
        /// </summary>
        public static bool operator ==(UWPColors x, UWPColors y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
        public static bool operator !=(UWPColors x, UWPColors y) => !(x == y);
        public bool Equals(UWPColors other) => this == other;
        public override bool Equals(object obj) => obj is UWPColors other && this == other;
        public override int GetHashCode() => ThisPtr.GetHashCode();




        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // CompareExchange installs a new dictionary only while the field is still null, so
            // threads racing on first access all return the same instance.
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();

        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;


        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
            return _additionalTypeData;
        }
        /// <summary>
        /// Volatile so a dictionary published by one thread is seen by others reading the field
        /// without a lock.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();


        public global::System.Collections.Generic.IReadOnlyList<string> GetSystemColors()
        {
            // The ABI helper makes the native call on the narrowed reference and returns its
            // result as a read-only list.
            return global::ABI.MicaWPFRuntimeComponent.IUWPColorsMethods.GetSystemColors(_objRef_global__MicaWPFRuntimeComponent_IUWPColors);
        }


        /// <summary>
        /// Nothing is overridable, so IInspectable is the only interface that GetInterface declines
        /// before querying the native object.
        /// </summary>
        private bool IsOverridableInterface(Guid iid)
        {
            return false
                ;
        }


        /// <summary>
        /// IInspectable is left to the runtime. Any other IID is queried on the native object: a
        /// non-negative result returns Handled with the pointer in ppv, and otherwise the method
        /// returns NotHandled with ppv still zero.
        /// </summary>
        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref Guid iid, out nint ppv)
        {
            ppv = default;

            if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }

            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }

            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }


}

/// <summary>
/// Holds the identifier bytes that the internal UWPColors constructor passes to As.
/// </summary>
internal sealed class InterfaceGuids
{
    internal static global::System.ReadOnlySpan<byte> UWPColorsGuidBytes()
    {
        return new byte[] { 127, 11, 11, 145, 12, 208, 225, 88, 160, 49, 101, 93, 5, 63, 191, 99 };
    }
}

namespace MicaWPFRuntimeComponent
{
    /// <summary>
    /// Managed shape of the native interface. UWPColors does not cast to it; it calls the ABI
    /// helper directly on its stored reference.
    /// </summary>
    [global::WinRT.WindowsRuntimeType("MicaWPFRuntimeComponent")]
    [global::System.Runtime.InteropServices.GuidAttribute("910B0B7F-D00C-58E1-A031-655D053FBF63")]
    internal interface IUWPColors
    {
        global::System.Collections.Generic.IReadOnlyList<string> GetSystemColors();
    }
}

namespace WinRT
{
    internal struct VftblPtr
    {
        public global::System.IntPtr Vftbl;
    }
}

namespace WinRT.Interop
{
    /// <summary>
    /// Sequential layout keeps the IUnknown slots first and Invoke directly after them, so the
    /// field order is also the order in memory.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    internal unsafe struct IDelegateVftbl
    {
        public global::WinRT.Interop.IUnknownVftbl IUnknownVftbl;
        public nint Invoke;
    }
}
#pragma warning restore 0105
