/*
 * Single named value in the host's attribute model. Value (DispId 1) and _Value (DispId 0) both
 * carry the data as a VARIANT, through MarshalAs Struct. DispId 0 is the COM default member, and
 * DefaultMember names _Value, so late-bound default access lands on it.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    [ComImport]
    [Guid("8B12E344-1243-11D4-BF77-00104B62BFB6")]
    [DefaultMember("_Value")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Attribute
    {
        /// <summary>
        /// Boxed .NET values are converted to a VARIANT on set and back to object on get, so the
        /// runtime type depends on the variant type the host stores.
        /// </summary>
        [DispId(1)]
        object Value
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Default member under DispId 0; it carries the same VARIANT marshaling as Value.
        /// </summary>
        [DispId(0)]
        object _Value
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

    }
}
