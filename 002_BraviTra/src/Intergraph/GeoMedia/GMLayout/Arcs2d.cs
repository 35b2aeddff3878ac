/*
 * COM interface of the host's collection of 2D arcs. Its one shown member creates an arc and
 * returns it as an Arc2d.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    [ComImport]
    [Guid("8B12E343-1243-11D4-BF77-00104B62BFB6")]
    [DefaultMember("_Item")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Arcs2d
    {
        /// <summary>
        /// The arc is defined by its center, start and end points, each as an x and y pair.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Arc2d AddByCenterStartEnd(double xCenter, double yCenter, double xStart, double yStart, double xEnd, double yEnd);
    }
}
