// Stand-in for the host's raster export of a layout sheet, a renderer: it writes a blank white
// image of the sheet's size at the asked resolution, in the format the file name's extension
// names (bmp, jpg, tif, fax as tif). The quality is taken but a blank image does not need it.
using System;
using System.Drawing;
using System.IO;
using Intergraph.GeoMedia.GMLayout;

namespace Intergraph.GeoMedia.GeoMedia
{
    public class RasterExport
    {
        private const double MetresPerInch = 0.0254;

        public void ExportSheet(Sheet sheet, string fileName, int resolution, int quality)
        {
            int width = (int)Math.Round(sheet.SheetSetup.SheetWidth / MetresPerInch * resolution);
            int height = (int)Math.Round(sheet.SheetSetup.SheetHeight / MetresPerInch * resolution);
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            using (Bitmap image = new Bitmap(width, height))
            {
                image.SetResolution(resolution, resolution);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                }
                // Through a stream, so that the file name's path goes through the framework's file
                // access, as the other files do.
                using (FileStream stream = File.Create(fileName))
                {
                    image.Save(stream, extension == ".jpg" ? System.Drawing.Imaging.ImageFormat.Jpeg
                        : extension == ".bmp" ? System.Drawing.Imaging.ImageFormat.Bmp
                        : System.Drawing.Imaging.ImageFormat.Tiff);
                }
            }
        }
    }
}
