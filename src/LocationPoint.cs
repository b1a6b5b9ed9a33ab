namespace EmbeddedWebBrowserPL.View
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// User32.dll calls that place the window in device pixels
    /// </summary>
    internal static class LocationPoint
    {
        /// <summary>
        /// Converts the client-area coordinates of a point to screen coordinates.
        /// </summary>
        /// <param name="hWnd">The window whose client area holds the point</param>
        /// <param name="lpPoint">The point, converted in place</param>
        /// <returns>true if the function succeeds</returns>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        /// <summary>
        /// Changes the position and size of a window.
        /// </summary>
        /// <param name="hWnd">The window</param>
        /// <param name="x">The new left side</param>
        /// <param name="y">The new top</param>
        /// <param name="nWidth">The new width</param>
        /// <param name="nHeight">The new height</param>
        /// <param name="bRepaint">Whether the window is repainted</param>
        /// <returns>true if the function succeeds</returns>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

        /// <summary>
        /// A point in device pixels, as user32.dll takes it
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            /// <summary>
            /// The x coordinate
            /// </summary>
            public int X;

            /// <summary>
            /// The y coordinate
            /// </summary>
            public int Y;

            /// <summary>
            /// Initializes a new instance of the POINT struct
            /// </summary>
            /// <param name="point">The point in device pixels</param>
            public POINT(System.Windows.Point point)
            {
                this.X = (int)point.X;
                this.Y = (int)point.Y;
            }
        }
    }
}
