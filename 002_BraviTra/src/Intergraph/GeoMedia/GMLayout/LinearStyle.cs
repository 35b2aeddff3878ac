/*
 * COM interface for a line style of the host: its default style name, color and width. Lines and
 * arcs return it through their LinearStyle property, so changing Color or Width here changes how
 * that element is drawn.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    [ComImport]
    [Guid("8B12E379-1243-11D4-BF77-00104B62BFB6")]
    [DefaultMember("_StyleName")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface LinearStyle
    {
        
        /// <summary>
        /// Read-only default member under DispId 0; DefaultMember names it for late-bound default
        /// access.
        /// </summary>
        [DispId(0)]
        string _StyleName
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Typed as ColorConstants, but any 24-bit value cast to the enum can be assigned, not only
        /// the named colors.
        /// </summary>
        [DispId(12)]
        ColorConstants Color
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// The width is a double, in metres on the sheet.
        /// </summary>
        [DispId(13)]
        double Width
        {
            // Because the unit is metres, a 0.5 mm pen is set as 0.0005.
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

    }
}
