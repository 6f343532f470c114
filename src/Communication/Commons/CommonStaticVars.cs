/*
 * Static holder for the main window's handle, which stays zero until something assigns it.
 */
using System;

namespace Communication.Commons
{
    public class CommonStaticVars
    {
        public static IntPtr MainframeHandle = IntPtr.Zero;
    }
}
