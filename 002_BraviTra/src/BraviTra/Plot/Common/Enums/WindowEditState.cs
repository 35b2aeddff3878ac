using BraviTra.Plot.Common.Attributes;

namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// represents edit state of plot window frame
    /// </summary>
    internal enum WindowEditState
    {
        /// <summary>
        /// Idle is 0, so a fresh frame state is idle. Moving and rotating are exclusive values, not
        /// flags.
        /// </summary>
        [Vb6Reference("DlgSysApp.IdleS")]
        Idle,

        [Vb6Reference("DlgSysApp.MovingS")]
        Moving,

        [Vb6Reference("DlgSysApp.RotatingS")]
        Rotating
    }
}
