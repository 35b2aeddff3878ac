/*
 * Host collection of attributes. Add creates a named attribute with a type from
 * AttributeTypeConstants.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    [ComImport]
    [Guid("8B12E345-1243-11D4-BF77-00104B62BFB6")]
    [DefaultMember("_Item")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface AttributeSet
    {
        
        /// <summary>
        /// The name is sent as a BSTR, and the new Attribute comes back as an interface pointer.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attribute Add([MarshalAs(UnmanagedType.BStr)] string Name, AttributeTypeConstants Type);
        
    }
}
