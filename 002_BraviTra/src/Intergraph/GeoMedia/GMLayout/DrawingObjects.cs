/*
 * COM view of a host collection of drawing objects. Count uses DispId 1, and the indexer sits at
 * DispId 0, the default member, so indexing uses the collection's standard item access.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Intergraph.GeoMedia.GMLayout
{
    [ComImport]
    [Guid("8B12E397-1243-11D4-BF77-00104B62BFB6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DrawingObjects
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// The index is passed as a VARIANT, so any value the host accepts as a key can be used.
        /// Items come back as IDispatch, and callers cast them to the layout interface they expect.
        /// </summary>
        [IndexerName("_Item")]
        [DispId(0)]
        object this[[MarshalAs(UnmanagedType.Struct)] object index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

    }
}
