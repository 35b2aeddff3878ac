using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    /// <summary>
    /// This is a COM interface of the host's layout type library. The Guid and DispIds must match the GeoMedia type library
    /// because calls dispatch through IDispatch by DispId.
    /// </summary>
    [ComImport]
    [Guid("8B12E340-1243-11D4-BF77-00104B62BFB6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Arc2d
    {
        
        /// <summary>
        /// The property and both accessors carry DispId 27; they must agree.
        /// </summary>
        [DispId(27)]
        LinearStyle LinearStyle
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

    }
}
