/*
 * Combinable sharing flags for a device handle; zero means exclusive.
 */
using System;

namespace HidLibrary
{
    [Flags]
    internal enum ShareMode : int
    {
        Exclusive = 0,
        ShareRead = 1,
        ShareWrite = 2
    }
}
