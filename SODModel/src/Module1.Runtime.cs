/*
 * Module1 links native blocks to managed objects. Blocks come from the C runtime's malloc, and the
 * first field of a CodeTables or GAMaster block holds a GCHandle to a managed object. Tables
 * resolves that handle, and the Build…Profiles methods filter the database sections by family into
 * the active lists that the search draws genes from. The Destroy methods free and zero a block's
 * handle before the block is freed. The rest imports the host's Ruby C API and reads its exported
 * globals.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using SgEngine;

internal partial class Module1
{
    /// <summary>
    /// The width of one top-floor element in mm, set by the database load.
    /// </summary>
    internal static double TopfloorTypeB;

    /// <summary>
    /// The native new: every block that delete later frees comes from here.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt", EntryPoint = "malloc")]
    internal static extern unsafe void* @new(ulong size);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt", EntryPoint = "free")]
    internal static extern unsafe void Free(void* pointer);

    /// <summary>
    /// codeTables is the CodeTables address read from the decoder; its first field holds the
    /// handle of the managed tables.
    /// </summary>
    internal static unsafe SgDatabaseTables Tables(long codeTables)
    {
        // The handle sits at offset 0 of the block. Once DestroyCodeTables has zeroed it,
        // FromIntPtr throws rather than returning stale tables.
        return (SgDatabaseTables)GCHandle.FromIntPtr(((CodeTables*)codeTables)->handle).Target;
    }

    internal static void BuildActiveColumnProfiles(long codeTables, bool hasIPE, bool hasHEA, bool hasHEB, bool hasHEM)
    {
        SgDatabaseTables tables = Tables(codeTables);
        // SectionsOf keeps the file's order, so gene index k always means the k-th listed section
        // of the chosen families. A new list changes the gene cardinalities, and Run then ignores
        // seeds recorded under the old ones.
        tables.activeColumns = tables.SectionsOf(hasIPE, hasHEA, hasHEB, hasHEM);
    }

    internal static void BuildActivePrimaryGirderProfiles(long codeTables, bool hasIPE, bool hasHEA, bool hasHEB, bool hasHEM)
    {
        SgDatabaseTables tables = Tables(codeTables);
        // The list holds only girder sections of the chosen families. If every flag is false it is
        // empty, and CanRun refuses the search.
        tables.activePrimaryGirders = tables.SectionsOf(hasIPE, hasHEA, hasHEB, hasHEM);
    }

    internal static void BuildActiveSecondaryGirderProfiles(long codeTables, bool hasIPE, bool hasHEA, bool hasHEB, bool hasHEM)
    {
        SgDatabaseTables tables = Tables(codeTables);
        tables.activeSecondaryGirders = tables.SectionsOf(hasIPE, hasHEA, hasHEB, hasHEM);
    }

    /// <summary>
    /// Frees the handle of the managed tables; the block itself is deleted by the caller.
    /// </summary>
    internal static unsafe void DestroyCodeTables(CodeTables* self)
    {
        // FromIntPtr throws on a zero handle, so a block whose handle was never set or is already
        // freed is skipped.
        if (self->handle != IntPtr.Zero)
            GCHandle.FromIntPtr(self->handle).Free();
        // Zeroing makes a second Destroy call do nothing.
        self->handle = IntPtr.Zero;
    }

    internal static unsafe void DestroyGaMaster(GAMaster* self)
    {
        // The handle may still point at null if no results were stored yet; freeing it is still
        // valid.
        if (self->handle != IntPtr.Zero)
            GCHandle.FromIntPtr(self->handle).Free();
        self->handle = IntPtr.Zero;
    }

    /// <summary>
    /// The spans live in the block itself, so there is nothing else to release.
    /// </summary>
    internal static unsafe void DestroyMultiSpanCompositeBeam(MultiSpanCompositeBeam* self)
    {
        // Only the count is reset. Readers go by nofSpans, so old spans and the load are simply
        // ignored.
        self->nofSpans = 0;
    }

    #region the host's Ruby runtime
    /// <summary>
    /// The name must match the Ruby library the host has loaded. Cdecl matches the C calling
    /// convention of its exports.
    /// </summary>
    [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int rb_respond_to(ulong obj, ulong id);

    [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe ulong rb_str_new_cstr(sbyte* ptr);

    [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe ulong rb_intern(sbyte* name);

    /// <summary>
    /// format is printf-style, with arg as its single argument.
    /// </summary>
    [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void rb_raise(ulong exception, sbyte* format, sbyte* arg);

    // rb_funcall is variadic: one fixed-arity import per argument count the helpers pass.
    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n);

    /// <summary>
    /// n must equal the number of a-arguments in the chosen overload, since the callee reads
    /// exactly n variadic values.
    /// </summary>
    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1);

    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1, ulong a2);

    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1, ulong a2, ulong a3);

    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1, ulong a2, ulong a3, ulong a4);

    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1, ulong a2, ulong a3, ulong a4, ulong a5);

    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6);

    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6, ulong a7);

    [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6, ulong a7, ulong a8);

    [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
    static extern IntPtr GetModuleHandle(string name);

    [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
    static extern IntPtr GetProcAddress(IntPtr module, string name);

    /// <summary>
    /// The runtime's exported VALUE globals, read from the loaded Ruby library of the host.
    /// </summary>
    static ulong RubyGlobal(string name)
    {
        // GetProcAddress gives the address of the exported variable, and ReadInt64 reads its
        // current value. GetModuleHandle does not load a library, so the host must already have
        // loaded it.
        return (ulong)Marshal.ReadInt64(GetProcAddress(GetModuleHandle("x64-msvcrt-ruby220"), name));
    }

    /// <summary>
    /// Each access looks the export up again; nothing is cached.
    /// </summary>
    internal static ulong rb_cObject { get { return RubyGlobal("rb_cObject"); } }
    internal static ulong rb_mKernel { get { return RubyGlobal("rb_mKernel"); } }
    internal static ulong rb_eException { get { return RubyGlobal("rb_eException"); } }
    #endregion
}
