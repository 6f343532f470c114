/*
 * Holds a shared window handle, IntPtr.Zero until something assigns it.
 */
using System;

namespace Translator
{
    public class Environments
    {
        public static IntPtr MainFrameHandle = IntPtr.Zero;
    }
}
