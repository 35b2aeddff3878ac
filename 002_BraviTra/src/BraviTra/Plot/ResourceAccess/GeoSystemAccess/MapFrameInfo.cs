namespace BraviTra.Plot.ResourceAccess.GeoSystemAccess
{
    internal class MapFrameInfo
    {
        public MapFrameInfo(int mapIndex, double ggn)
        {
            MapIndex = mapIndex;
            Ggn = ggn;
        }

        public int MapIndex { get; }
        public double Ggn { get; }
    }
}
