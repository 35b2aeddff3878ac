/*
 * COM interface of a 2D line on the layout sheet. It exposes only the line's LinearStyle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    [ComImport]
    [Guid("8B12E35A-1243-11D4-BF77-00104B62BFB6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Line2d
    {
        
        /// <summary>
        /// The same LinearStyle property uses DispId 27 on Arc2d, so each interface needs the
        /// host's own number.
        /// </summary>
        [DispId(23)]
        LinearStyle LinearStyle
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

    }
}
