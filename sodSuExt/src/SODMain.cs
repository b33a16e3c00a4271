using System;
using System.Runtime.InteropServices;

// Offset 0: the host's wrapper VALUE; offset 8: the GCHandle of the window access object.
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct SODMain { }
// A GCHandle kept as a raw 64-bit value.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ManagedHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MessageHandle { }

/// <summary>
/// The host's entry: CreateSodMain on start with the wrapper VALUE, DisposeSodMain with the pointer
/// it returned when the extension is unloaded.
/// </summary>
public static class SODMainEntry
{
    public static unsafe IntPtr CreateSodMain(ulong wrapper)
    {
        Module1.InternRubyIds();
        return (IntPtr)Module1.InitializeSodMain((SODMain*)Module1.@new(16UL), wrapper);
    }

    public static unsafe void DisposeSodMain(IntPtr sodMain)
    {
        Module1.DisposeSodMain((SODMain*)sodMain.ToPointer());
    }
}
