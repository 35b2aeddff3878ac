/*
 * Host collection of attribute sets. Add creates a set by name and returns it, so attributes can
 * then be added to it.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    [ComImport]
    [Guid("8B12E346-1243-11D4-BF77-00104B62BFB6")]
    [DefaultMember("_Item")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface AttributeSets
    {
        
        /// <summary>
        /// Uses DispId 3, unlike AttributeSet.Add at DispId 1, so DispIds cannot be copied between
        /// interfaces.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AttributeSet Add([MarshalAs(UnmanagedType.BStr)] string Name);
        
    }
}
