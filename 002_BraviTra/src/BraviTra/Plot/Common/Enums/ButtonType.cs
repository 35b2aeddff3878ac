namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// The button codes of the map view's mouse events.
    /// </summary>
    internal static class ButtonType
    {
        public const int LeftMouseButton = 1;
        public const int RightMouseButton = 2;
    }
}
