/*
 * Declares managed views of a host application's layout COM objects and the enum values they
 * exchange, so .NET code can create and format text boxes through late-bound IDispatch calls. A
 * TextBoxes collection creates a TextBox at a point. The box's Edit property returns a TextEdit,
 * which carries font, style, colour and size and can select a span of text. The enums travel as
 * plain integers, so each value must match the host's numbering.
 */
namespace Intergraph.GeoMedia.GMLayout
{
    using System;

    using System.Reflection;

    using System.Runtime.CompilerServices;

    using System.Runtime.InteropServices;



    /// <summary>
    /// COM interface of the host's layout type library: the Guid identifies the COM interface, so it must stay unchanged for
    /// casts from the host's objects to succeed.
    /// </summary>
    [Guid("8B12E36B-1243-11D4-BF77-00104B62BFB6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Text")]
    [ComImport]
    public interface TextBox
    {
        /// <summary>
        /// The property-level DispId 21 and the accessors' DispId 0x15 are the same number, so both
        /// levels name one dispatch member.
        /// </summary>
        [DispId(21)]
        double RotationAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] set; }
        /// <summary>
        /// Read-only: it hands back the box's TextEdit interface for changing how the text looks,
        /// while Text and _Text hold the string itself.
        /// </summary>
        [DispId(0x1a)]
        TextEdit Edit { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x1a)] get; }
        [DispId(0x1b)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x1b)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] [DispId(0x1b)] set; }
        /// <summary>
        /// DispId 0 marks the dispatch default value, which matches DefaultMember("_Text"), so
        /// late-bound reads of the box itself resolve here.
        /// </summary>
        [DispId(0)]
        string _Text { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] [DispId(0)] set; }
        [DispId(0x2a)]
        TextHorizontalJustificationConstants HorizontalJustification { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] set; }
        [DispId(0x2b)]
        TextVerticalJustificationConstants VerticalJustification { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] set; }
    }

    [Guid("8B12E36C-1243-11D4-BF77-00104B62BFB6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Item")]
    [ComImport]
    public interface TextBoxes
    {
        /// <summary>
        /// Adds a text box at X1, Y1 and returns it. The optional z1 is marshalled as a VARIANT and
        /// may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextBox Add(double X1, double Y1, [Optional, MarshalAs(UnmanagedType.Struct)] object z1);
    }

    [Guid("8B12E36F-1243-11D4-BF77-00104B62BFB6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface TextEdit
    {
        /// <summary>
        /// Each flag is read or written through its own dispatch id, 7 to 9.
        /// </summary>
        [DispId(7)]
        bool Bold { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(8)]
        bool Italic { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }
        [DispId(9)]
        bool UnderLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        [DispId(10)]
        string Font { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] [DispId(10)] set; }
        [DispId(11)]
        ColorConstants Color { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }
        [DispId(0x17)]
        double TextSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] set; }
        /// <summary>
        /// Option chooses what to select, such as all text, a word, a paragraph or a range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void SetSelect(int Start, int End, TextSelectConstants Option);
    }

    /// <summary>
    /// The values must match the type library's enum of the same name.
    /// </summary>
    public enum TextHorizontalJustificationConstants
    {
        /// <summary>
        /// Numbers are not in declaration order, and only the number crosses COM. Entries can be
        /// reordered, but renumbering breaks the match. Text-relative values are 0 to 2,
        /// shape-relative 3 to 5.
        /// </summary>
        igHorizontalShapeCenter = 4,
        igHorizontalShapeLeft = 3,
        igHorizontalShapeRight = 5,
        igHorizontalTextCenter = 1,
        igHorizontalTextLeft = 0,
        igHorizontalTextRight = 2
    }

    public enum TextSelectConstants
    {
        /// <summary>
        /// The defined values are 0, 1, 2 and 5.
        /// </summary>
        igTextSelectAll = 5,
        igTextSelectParagraph = 2,
        igTextSelectRange = 0,
        igTextSelectWord = 1
    }

    public enum TextVerticalJustificationConstants
    {
        /// <summary>
        /// Text-relative values run 0 to 6, shape-relative 7 to 9.
        /// </summary>
        igVerticalShapeBottom = 9,
        igVerticalShapeCenter = 8,
        igVerticalShapeTop = 7,
        igVerticalTextBaseline = 0,
        igVerticalTextBottom = 6,
        igVerticalTextCap = 2,
        igVerticalTextCenter = 5,
        igVerticalTextHalfAscender = 3,
        igVerticalTextHalfCap = 4,
        igVerticalTextTop = 1
    }
}
