// Stand-in for the host's layout engine: the layout interfaces of 002_BraviTra/src/Intergraph
// (Intergraph.GeoMedia.GMLayout) kept in memory. Sheet positions and sizes are in metres, angles
// in radians. A sheet keeps what is drawn on it, in order, in its DrawingObjects, and each drawn
// object tells what it is through ToString. A symbol stands for a 10 mm square, whatever its file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Intergraph.GeoMedia.GeoMedia;
using Intergraph.GeoMedia.GMControls;
using Intergraph.GeoMedia.GMLayout;

namespace GeoMediaStandIn
{
    public class LayoutApplication : Intergraph.GeoMedia.GMLayout.Application
    {
        public LayoutApplication()
        {
            Sheets = new LayoutSheets(this);
            Printer = new LayoutPrinter(this);
        }

        public Sheet ActiveSheet { get; set; }
        public Printer Printer { get; set; }
        public Sheets Sheets { get; set; }
        public SmartFrame2dStyles SmartFrame2dStyles { get; set; }
    }

    internal static class Text
    {
        public static string Mm(double metres) => (metres * 1000).ToString("0.###", CultureInfo.InvariantCulture);
        public static string Point(double x, double y) => "(" + Mm(x) + ", " + Mm(y) + ")";
        public static string Degrees(double radians) => (radians * 180.0 / Math.PI).ToString("0.###", CultureInfo.InvariantCulture);
        // Colours are 0x00BBGGRR.
        public static string Colour(ColorConstants colour) => string.Format("{0},{1},{2}", (int)colour & 0xFF, ((int)colour >> 8) & 0xFF, ((int)colour >> 16) & 0xFF);
        public static string Pen(LinearStyle style) => "width " + Mm(style.Width) + " mm, colour " + Colour(style.Color);
    }

    internal class LayoutSheets : Sheets
    {
        private readonly LayoutApplication mApplication;
        private readonly List<Sheet> mSheets = new List<Sheet>();

        public LayoutSheets(LayoutApplication application)
        {
            mApplication = application;
        }

        public int Count { get => mSheets.Count; set => throw new NotSupportedException(); }

        public Sheet Add(object Name, object SectionName, object InsertBefore, object InsertAfter)
        {
            Sheet sheet = new LayoutSheet(mApplication, (string)Name);
            mSheets.Add(sheet);
            return sheet;
        }

        /// <summary>
        /// By name, or by number counted from 1.
        /// </summary>
        public Sheet this[object index] => index is string name ? mSheets.FirstOrDefault(s => s.Name == name) : mSheets[Convert.ToInt32(index) - 1];
    }

    internal class LayoutSheet : Sheet, Symbols, TextBoxes, Lines2d, Arcs2d, SmartFrames2d
    {
        private readonly LayoutApplication mApplication;
        private readonly DrawnObjects mDrawn = new DrawnObjects();

        public LayoutSheet(LayoutApplication application, string name)
        {
            mApplication = application;
            Name = name;
            SheetSetup = new LayoutSheetSetup();
            Visible = true;
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public SheetSetup SheetSetup { get; }
        public DrawingObjects DrawingObjects => mDrawn;
        public Symbols Symbols => this;
        public TextBoxes TextBoxes => this;
        public Lines2d Lines2d => this;
        public Arcs2d Arcs2d => this;
        public SmartFrames2d SmartFrames2d => this;

        public void Activate()
        {
            mApplication.ActiveSheet = this;
        }

        public Symbol2d Add(int insertionType, string filePath, double x, double y, object z, object HandlesSymbolLayers, object DefinitionName, object UseDateTime)
        {
            return mDrawn.Add(new LayoutSymbol(mDrawn, filePath, x, y));
        }

        public TextBox Add(double X1, double Y1, object z1)
        {
            return mDrawn.Add(new LayoutTextBox { X = X1, Y = Y1 });
        }

        public Line2d AddBy2Points(double X1, double Y1, double X2, double Y2)
        {
            return mDrawn.Add(new LayoutLine { X1 = X1, Y1 = Y1, X2 = X2, Y2 = Y2 });
        }

        public Arc2d AddByCenterStartEnd(double xCenter, double yCenter, double xStart, double yStart, double xEnd, double yEnd)
        {
            return mDrawn.Add(new LayoutArc { XCenter = xCenter, YCenter = yCenter, XStart = xStart, YStart = yStart, XEnd = xEnd, YEnd = yEnd });
        }

        public SmartFrame2d AddBy2Points(string StyleName, double X1, double Y1, double X2, double Y2)
        {
            return mDrawn.Add(new LayoutMapFrame { X1 = X1, Y1 = Y1, X2 = X2, Y2 = Y2 });
        }

        public override string ToString()
        {
            return "sheet \"" + Name + "\" " + Text.Mm(SheetSetup.SheetWidth) + " x " + Text.Mm(SheetSetup.SheetHeight) + " mm";
        }
    }

    internal class LayoutSheetSetup : SheetSetup
    {
        public double SheetWidth { get; set; }
        public double SheetHeight { get; set; }
        public PaperSizeConstants SheetSizeOption { get; set; }
    }

    internal class DrawnObjects : DrawingObjects
    {
        private readonly List<object> mObjects = new List<object>();

        public int Count { get => mObjects.Count; set => throw new NotSupportedException(); }

        /// <summary>
        /// By number counted from 1, in the order drawn.
        /// </summary>
        public object this[object index] => mObjects[Convert.ToInt32(index) - 1];

        public T Add<T>(T drawnObject)
        {
            mObjects.Add(drawnObject);
            return drawnObject;
        }

        public void Remove(object drawnObject)
        {
            mObjects.Remove(drawnObject);
        }
    }

    internal class LayoutLinearStyle : LinearStyle
    {
        public string _StyleName => string.Empty;
        public ColorConstants Color { get; set; }
        public double Width { get; set; }
    }

    internal class LayoutLine : Line2d
    {
        public double X1, Y1, X2, Y2;

        public LinearStyle LinearStyle { get; set; } = new LayoutLinearStyle();

        public override string ToString()
        {
            return "line " + Text.Point(X1, Y1) + " - " + Text.Point(X2, Y2) + " mm, " + Text.Pen(LinearStyle);
        }
    }

    internal class LayoutArc : Arc2d
    {
        public double XCenter, YCenter, XStart, YStart, XEnd, YEnd;

        public LinearStyle LinearStyle { get; set; } = new LayoutLinearStyle();

        public override string ToString()
        {
            return "arc centre " + Text.Point(XCenter, YCenter) + " from " + Text.Point(XStart, YStart) + " to " + Text.Point(XEnd, YEnd) + " mm, " + Text.Pen(LinearStyle);
        }
    }

    internal class LayoutSymbol : Symbol2d
    {
        private const double SymbolExtent = 0.01;
        private readonly DrawnObjects mSheetObjects;
        private readonly string mFilePath;
        private double mX, mY, mAngle;

        public LayoutSymbol(DrawnObjects sheetObjects, string filePath, double x, double y)
        {
            mSheetObjects = sheetObjects;
            mFilePath = filePath;
            mX = x;
            mY = y;
            ScaleFactor = 1;
        }

        public double ScaleFactor { get; set; }

        public void Delete()
        {
            mSheetObjects.Remove(this);
        }

        public void Range(ref double XMinimum, ref double YMinimum, ref double XMaximum, ref double YMaximum)
        {
            double half = 0.5 * SymbolExtent * ScaleFactor;
            XMinimum = mX - half;
            YMinimum = mY - half;
            XMaximum = mX + half;
            YMaximum = mY + half;
        }

        public void Rotate(double Angle, double x, double y)
        {
            double dx = mX - x, dy = mY - y;
            mX = x + dx * Math.Cos(Angle) - dy * Math.Sin(Angle);
            mY = y + dx * Math.Sin(Angle) + dy * Math.Cos(Angle);
            mAngle += Angle;
        }

        public override string ToString()
        {
            return "symbol \"" + mFilePath + "\" at " + Text.Point(mX, mY) + " mm, size " + Text.Mm(SymbolExtent * ScaleFactor) + " mm, rotation " + Text.Degrees(mAngle) + " deg";
        }
    }

    internal class LayoutTextBox : TextBox
    {
        public double X, Y;
        private readonly LayoutTextEdit mEdit = new LayoutTextEdit();

        public string Text { get; set; }
        public string _Text { get => Text; set => Text = value; }
        public double RotationAngle { get; set; }
        public TextEdit Edit => mEdit;
        public TextHorizontalJustificationConstants HorizontalJustification { get; set; }
        public TextVerticalJustificationConstants VerticalJustification { get; set; }

        public override string ToString()
        {
            return "text \"" + Text + "\" at " + GeoMediaStandIn.Text.Point(X, Y) + " mm, " + mEdit + ", rotation " + GeoMediaStandIn.Text.Degrees(RotationAngle)
                + " deg, " + HorizontalJustification + " " + VerticalJustification;
        }
    }

    /// <summary>
    /// A text box holds one run of text, so a selection always covers all of it.
    /// </summary>
    internal class LayoutTextEdit : TextEdit
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool UnderLine { get; set; }
        public string Font { get; set; }
        public ColorConstants Color { get; set; }
        public double TextSize { get; set; }

        public void SetSelect(int Start, int End, TextSelectConstants Option)
        {
        }

        public override string ToString()
        {
            return "font \"" + Font + "\" " + Text.Mm(TextSize) + " mm" + (Bold ? " bold" : "") + (Italic ? " italic" : "") + (UnderLine ? " underline" : "")
                + ", colour " + Text.Colour(Color);
        }
    }

    /// <summary>
    /// A map frame; what it embeds is a copy of a map window's view, which the frame then shows
    /// at its own centre, scale and rotation.
    /// </summary>
    internal class LayoutMapFrame : SmartFrame2d
    {
        public double X1, Y1, X2, Y2;
        private string mMapWindowCaption;

        public object Object { get; private set; }
        public object _Object => Object;
        /// <summary>
        /// Always null in this stub, where the host layout engine gives the frame's attribute sets
        /// as a collection.
        /// </summary>
        public AttributeSets AttributeSets => null;
        public string Description { get; set; }
        public bool BorderVisible { get; set; }
        public double BorderWidth { get; set; }
        public ColorConstants BorderColor { get; set; }
        public double Margin { get; set; }
        public double ScaleFactor { get; set; }

        public void CreateEmbed(object SourceDoc, object ObjectType)
        {
            MapWindow mapWindow = (MapWindow)SourceDoc;
            mMapWindowCaption = mapWindow.Caption;
            Object = ((GMMapView)mapWindow.MapView).Copy();
        }

        /// <summary>
        /// Empty in this stub, so the frame keeps the view copied by CreateEmbed and is not
        /// refreshed; in the host layout engine, Update refreshes the frame's contents.
        /// </summary>
        public void Update()
        {
        }

        public void Range(ref double XMinimum, ref double YMinimum, ref double XMaximum, ref double YMaximum)
        {
            XMinimum = Math.Min(X1, X2);
            YMinimum = Math.Min(Y1, Y2);
            XMaximum = Math.Max(X1, X2);
            YMaximum = Math.Max(Y1, Y2);
        }

        public override string ToString()
        {
            return "map frame " + Text.Point(X1, Y1) + " - " + Text.Point(X2, Y2) + " mm, "
                + (BorderVisible ? "border width " + Text.Mm(BorderWidth) + " mm, colour " + Text.Colour(BorderColor) : "no border")
                + ", map window \"" + mMapWindowCaption + "\" at " + Object;
        }
    }
}
