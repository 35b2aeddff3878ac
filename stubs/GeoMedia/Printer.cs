// Stand-in for the host's printer (Intergraph.GeoMedia.GMLayout.Printer), a device: it starts on
// the machine's default printer, keeps no settings and shows no settings dialog, and printing a
// sheet writes to standard output which sheet it printed on which device.
using System;
using Intergraph.GeoMedia.GMLayout;

namespace GeoMediaStandIn
{
    public class LayoutPrinter : Printer
    {
        private readonly LayoutApplication mApplication;

        public LayoutPrinter(LayoutApplication application)
        {
            mApplication = application;
            DeviceName = new System.Drawing.Printing.PrinterSettings().PrinterName;
        }

        public string DeviceName { get; set; }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }

        public void DisplayPropertiesDialog(int HWnd, ref int Result)
        {
        }

        public void PrintSheet(object index)
        {
            Console.WriteLine("sheet \"" + mApplication.Sheets[index].Name + "\" printed on \"" + DeviceName + "\"");
        }
    }
}
