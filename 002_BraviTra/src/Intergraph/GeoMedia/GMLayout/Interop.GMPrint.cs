/*
 * Declares managed views of the host layout program's COM automation objects so .NET code can
 * drive sheets, sheet size, printing, smart frames, symbols and 2D lines. Every interface here is
 * ComImport and dispatch-only, so each call goes through IDispatch::Invoke using the member's
 * DispId; the member's position and .NET name play no part, and each DispId must equal the one in
 * the type library. Callers navigate from a Sheets collection to a Sheet, whose properties hand
 * back its SheetSetup, SmartFrames2d, Symbols and Lines2d objects, and the Add and AddBy2Points
 * methods return the resulting item as an interface. PaperSizeConstants carries sheet-size codes
 * across COM as plain integers.
 */
namespace Intergraph.GeoMedia.GMLayout
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// COM interface of the host's layout type library: the Guid must equal the interface ID in the GMLayout type library,
    /// because COM binds by that ID and not by the .NET name.
    /// </summary>
    [ComImport, DefaultMember("_Item"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B12E358-1243-11D4-BF77-00104B62BFB6")]
public interface Lines2d
    {
        /// <summary>
        /// The two end points go across as four doubles by value, X1,Y1 then X2,Y2, and the result
        /// is marshaled back as a Line2d interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Line2d AddBy2Points([In] double X1, [In] double Y1, [In] double X2, [In] double Y2);
    }

    /// <summary>
    /// Codes for SheetSetup.SheetSizeOption; they cross COM as their integer values, so each number
    /// must equal the host's constant, whatever order the members are listed in. Sizes come in
    /// Tall/Wide pairs with the Tall code even and the Wide code one higher, e.g. igIsoA4Tall is 28
    /// (0x1c) and igIsoA4Wide is 29 (0x1d).
    /// </summary>
    public enum PaperSizeConstants
    {
        igAnsiATall = 12,
        igAnsiAWide = 13,
        igAnsiBTall = 14,
        igAnsiBWide = 15,
        igAnsiCTall = 16,
        igAnsiCWide = 17,
        igAnsiDTall = 18,
        igAnsiDWide = 19,
        igAnsiETall = 20,
        igAnsiEWide = 21,
        igAnsiArchDTall = 22,
        igAnsiArchDWide = 23,
        igAnsiArchETall = 24,
        igAnsiArchEWide = 25,
        /// <summary>
        /// This and igSameAsPrintSetup (-1) are the only negative codes and the only members
        /// outside a Tall/Wide pair.
        /// </summary>
        igCustomSheetSize = -2,
        igEngCom10Tall = 8,
        igEngCom10Wide = 9,
        igEngExecutiveTall = 4,
        igEngExecutiveWide = 5,
        igEngFolioTall = 0,
        igEngFolioWide = 1,
        igEngLegalTall = 2,
        igEngLegalWide = 3,
        igEngMonarchTall = 10,
        igEngMonarchWide = 11,
        igEngStatementTall = 6,
        igEngStatementWide = 7,
        /// <summary>
        /// Hex and decimal literals are mixed, but only the value counts: the ISO A codes rise from
        /// A5 at 26 to A0 at 36, two per size.
        /// </summary>
        igIsoA0Tall = 0x24,
        igIsoA0Wide = 0x25,
        igIsoA1Tall = 0x22,
        igIsoA1Wide = 0x23,
        igIsoA2Tall = 0x20,
        igIsoA2Wide = 0x21,
        igIsoA3Tall = 30,
        igIsoA3Wide = 0x1f,
        igIsoA4Tall = 0x1c,
        igIsoA4Wide = 0x1d,
        igIsoA5Tall = 0x1a,
        igIsoA5Wide = 0x1b,
        igIsoB4Tall = 40,
        igIsoB4Wide = 0x29,
        igIsoB5Tall = 0x26,
        igIsoB5Wide = 0x27,
        igIsoC5Tall = 0x2a,
        igIsoC5Wide = 0x2b,
        igIsoDLTall = 0x2c,
        igIsoDLWide = 0x2d,
        igIsoQuatroTall = 0x2e,
        igIsoQuatroWide = 0x2f,
        igSameAsPrintSetup = -1
    }

    /// <summary>
    /// Printer object of the host, reached only through dispatch IDs 2, 4, 6, 7 and 8 as declared
    /// below.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B12E383-1243-11D4-BF77-00104B62BFB6")]
public interface Printer
    {
        [DispId(2)]
        string DeviceName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadSettings();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        void DisplayPropertiesDialog([In] int HWnd, ref int Result);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void SaveSettings();
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintSheet([MarshalAs(UnmanagedType.Struct), In] object index);
    }

    /// <summary>
    /// One layout sheet, through which callers reach its frame, symbol, line, arc, text box and
    /// drawing-object collections plus the SheetSetup holding its size.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B12E37F-1243-11D4-BF77-00104B62BFB6")]
public interface Sheet
    {
        [DispId(13)]
        SmartFrames2d SmartFrames2d { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Activate();
        [DispId(12)]
        SheetSetup SheetSetup { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        Arcs2d Arcs2d { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(8)]
        Lines2d Lines2d { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)]
        Symbols Symbols { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(17)]
        DrawingObjects DrawingObjects { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(15)]
        TextBoxes TextBoxes { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The bool crosses IDispatch as a VARIANT_BOOL, where true is -1, and the interop layer
        /// converts it in both directions.
        /// </summary>
        [DispId(2)]
        bool Visible { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
    }

    /// <summary>
    /// Size settings of a sheet: SheetSizeOption takes a PaperSizeConstants code, while SheetWidth
    /// and SheetHeight hold the dimensions as doubles in the host's own unit.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B12E381-1243-11D4-BF77-00104B62BFB6")]
public interface SheetSetup
    {
        [DispId(10)]
        double SheetWidth { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        PaperSizeConstants SheetSizeOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        [DispId(8)]
        double SheetHeight { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [ComImport, Guid("8B12E380-1243-11D4-BF77-00104B62BFB6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface Sheets
    {
        [DispId(6)]
        int Count { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        /// <summary>
        /// Every argument is a VARIANT; the three marked Optional can be omitted in C#, in which
        /// case Type.Missing is sent and the host sees that parameter as not supplied.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Sheet Add([MarshalAs(UnmanagedType.Struct), In] object Name, [Optional, MarshalAs(UnmanagedType.Struct), In] object SectionName, [Optional, MarshalAs(UnmanagedType.Struct), In] object InsertBefore, [MarshalAs(UnmanagedType.Struct), In, Optional] object InsertAfter);
        /// <summary>
        /// DispId 0 is the COM default member, so this indexer is the collection's value property;
        /// IndexerName names it _Item, and the VARIANT index may carry whatever key type the host
        /// accepts.
        /// </summary>
        [IndexerName("_Item"), DispId(0)]
        Sheet this[[MarshalAs(UnmanagedType.Struct), In] object index] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// A frame placed on a sheet; _Object at DispId 0 is the default member named by DefaultMember,
    /// while Object reads through DispId 28, and both return raw IDispatch, so callers must cast or
    /// late-bind to use the contained object.
    /// </summary>
    [ComImport, Guid("8B12E365-1243-11D4-BF77-00104B62BFB6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Object")]
    public interface SmartFrame2d
    {
        [DispId(28)]
        object Object { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0)]
        object _Object { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(23)]
        AttributeSets AttributeSets { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x2f)]
        double BorderWidth { [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x25)]
        string Description { [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Both arguments are optional VARIANTs; leaving either out sends Type.Missing rather than
        /// null.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateEmbed([Optional, In, MarshalAs(UnmanagedType.Struct)] object SourceDoc, [MarshalAs(UnmanagedType.Struct), Optional, In] object ObjectType);
        [DispId(0x2e)]
        bool BorderVisible { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x30)]
        ColorConstants BorderColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] get; [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x23)]
        double Margin { [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Update();
        /// <summary>
        /// The four ref doubles carry the results back into the caller's variables, which must be
        /// assigned before the call.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Range(ref double XMinimum, ref double YMinimum, ref double XMaximum, ref double YMaximum);
        [DispId(0x24)]
        double ScaleFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] set; }
    }

    /// <summary>
    /// Style record whose default member _Name sits at DispId 0 while Name uses DispId 7, so the
    /// two string properties are separate dispatch calls.
    /// </summary>
    [ComImport, DefaultMember("_Name"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B12E367-1243-11D4-BF77-00104B62BFB6")]
public interface SmartFrame2dStyle
    {
        [DispId(0)]
        string _Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(7)]
        string Name { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B12E368-1243-11D4-BF77-00104B62BFB6")]
public interface SmartFrame2dStyles
    {
        [DispId(2)]
        int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Unlike the Sheets indexer, this one is bound to DispId 3 rather than the default member,
        /// so the call goes to that ID with the index sent as a VARIANT.
        /// </summary>
        [DispId(3)]
        SmartFrame2dStyle this[[MarshalAs(UnmanagedType.Struct), In] object index] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartFrame2dStyle Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Parent);
    }

    [ComImport, Guid("8B12E366-1243-11D4-BF77-00104B62BFB6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Item")]
public interface SmartFrames2d
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        SmartFrame2d AddBy2Points([In][MarshalAs(UnmanagedType.BStr)] string StyleName, [In] double X1, [In] double Y1, [In] double X2, [In] double Y2);
    }

    [ComImport, Guid("8B12E369-1243-11D4-BF77-00104B62BFB6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface Symbol2d
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void Delete();
        [DispId(0x1a)]
        double ScaleFactor { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Range(ref double XMinimum, ref double YMinimum, ref double XMaximum, ref double YMaximum);
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Rotate(double Angle, double x, double y);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Item"), Guid("5BC193A0-1639-11D4-BF77-00104B62BFB6")]
public interface Symbols
    {
        /// <summary>
        /// insertionType goes as a plain int and filePath as a BSTR with x and y as doubles; z,
        /// HandlesSymbolLayers, DefinitionName and UseDateTime are optional VARIANTs, so omitting
        /// any of them sends Type.Missing and the host applies its own handling for that parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        Symbol2d Add([In] int insertionType, [In][MarshalAs(UnmanagedType.BStr)] string filePath, [In] double x, [In] double y, [MarshalAs(UnmanagedType.Struct), Optional, In] object z, [MarshalAs(UnmanagedType.Struct), In, Optional] object HandlesSymbolLayers, [Optional, In, MarshalAs(UnmanagedType.Struct)] object DefinitionName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UseDateTime);
    }
}
