/*
 * Late-bound COM view of the layout host's application object, exposing the active sheet, the
 * printer, the sheet collection and the 2D smart frame styles. Every call is sent through
 * IDispatch::Invoke with the DispId shown, so the numbers must match the host's type library
 * exactly. Each property has a getter and a setter under the same DispId, and MarshalAs Interface
 * passes the values as COM interface pointers rather than copied structures.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Intergraph.GeoMedia.GMLayout
{
    /// <summary>
    /// The Guid identifies the host interface; ComImport means the runtime creates no
    /// implementation and forwards every call to the COM object.
    /// </summary>
    [ComImport]
    [Guid("A695EAC7-990D-11D3-A5F6-080036EC1B04")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Application
    {
        
        /// <summary>
        /// The getter and setter must repeat the property's DispId 13; a different value would
        /// invoke another member on the host.
        /// </summary>
        [DispId(13)]
        Sheet ActiveSheet
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Printer uses DispId 35 for both accessors.
        /// </summary>
        [DispId(35)]
        Printer Printer
        {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Sheets is reached through DispId 21; its elements are typed as the host's sheet
        /// collection interface.
        /// </summary>
        [DispId(21)]
        Sheets Sheets
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(22)]
        SmartFrame2dStyles SmartFrame2dStyles
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

    }
}
