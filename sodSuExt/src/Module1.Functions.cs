/*
 * Connects a Ruby host to a managed window layer and supplies small helper routines for native
 * Boost.Geometry buffering and overlay code. Ruby values travel as 64-bit VALUE words through
 * rb_funcall. The method IDs those calls use are cached in static fields by InternRubyIds, so it
 * has to run before any conversion helper. A 16-byte SODMain block holds the Ruby wrapper at
 * offset 0 and a GCHandle to the window access object at offset 8; InitializeSodMain fills it and
 * DisposeSodMain tears it down through ReleaseWindowAccess. Most remaining methods treat native
 * containers and iterators as raw 8-byte addresses and release blocks through DeallocateBlock with
 * a fixed element size per type. The closing group drives module load and unload, keeping stage
 * error text in a GCHandle slot and a shared reference count that decides when native teardown
 * runs.
 */
using Microsoft;
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Encoded address one past the last registered callback in the app-domain exit list;
    /// _initatexit_app_domain sets it equal to __onexitbegin_app_domain, which marks the list as
    /// empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Capacity of the app-domain exit list in entries; _initatexit_app_domain sets it to 32, the
    /// number of 8-byte function pointers that fit in its 256-byte allocation.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list, stored as the result of EncodePointer, so it must go
    /// through DecodePointer before it can be dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    // Ruby method IDs of the host's Length and Point3d API, set by InternRubyIds on start;
    // invokeReceiver and invokeMethodId are the receiver and method of InvokeRubyMethod.
    internal static ulong rubyIdToMm, rubyIdX, rubyIdY, rubyIdDistance, rubyIdMm, invokeReceiver, invokeMethodId;

    /// <summary>
    /// Clears write-barrier protection for x in the Ruby collector and hands x back unchanged, so
    /// the call can wrap the expression that produced the object.
    /// </summary>
    internal static unsafe ulong UnprotectWriteBarrier(ulong x, sbyte* filename, int line)
    {
        rb_gc_writebarrier_unprotect(x);
        return x;
    }

    /// <summary>
    /// Calls x on the point and then to_mm on that result, each with no arguments; raises a
    /// Ruby TypeError if the final result is not Numeric.
    /// </summary>
    internal static double GetPointXMm(ulong point)
    {
        // Both rb_funcall calls pass n = 0 because no argument follows. rubyIdX and rubyIdToMm
        // hold zero until InternRubyIds has run, so calling this earlier sends an invalid method
        // ID.
        return rb_num2dbl(rb_funcall(rb_funcall(point, rubyIdX, 0), rubyIdToMm, 0));
    }

    /// <summary>
    /// Same chain as GetPointXMm on the y accessor: y is called on point, to_mm on its result, and
    /// rb_num2dbl turns the Numeric into a double; rubyIdY also stays zero until InternRubyIds
    /// runs.
    /// </summary>
    internal static double GetPointYMm(ulong point)
    {
        return rb_num2dbl(rb_funcall(rb_funcall(point, rubyIdY, 0), rubyIdToMm, 0));
    }

    /// <summary>
    /// Single-step conversion: to_mm is called on the length object itself, so it must respond to to_mm
    /// with a Numeric.
    /// </summary>
    internal static double LengthToDouble(ulong length)
    {
        return rb_num2dbl(rb_funcall(length, rubyIdToMm, 0));
    }

    /// <summary>
    /// Reverses LengthToDouble: the double is first boxed as a Ruby Float, then converted by method
    /// mm, so the result is whatever Ruby object mm returns.
    /// </summary>
    internal static ulong DoubleToLength(double dbl)
    {
        return rb_funcall(rb_float_new(dbl), rubyIdMm, 0);
    }

    /// <summary>
    /// Builds a Ruby String from a managed string by first making a NUL-terminated ANSI copy in
    /// unmanaged memory.
    /// </summary>
    internal static unsafe ulong ToRubyString(string systemString)
    {
        // StringToHGlobalAnsi uses the system ANSI code page, so characters it cannot represent do
        // not arrive unchanged. A managed string containing a NUL character is cut at that point,
        // because rb_str_new_cstr stops at the first NUL.
        IntPtr hglobal = Marshal.StringToHGlobalAnsi(systemString);
        sbyte* ansiText = (sbyte*)hglobal.ToPointer();
        ulong rubyString = rb_str_new_cstr(ansiText);
        // rb_str_new_cstr has already copied the bytes into the new Ruby String, so the unmanaged
        // buffer can be released before returning; skipping this would leak one buffer per call.
        Marshal.FreeHGlobal(hglobal);
        return rubyString;
    }

    /// <summary>
    /// Calls distance on point with other as its only argument, converts the result with to_mm and scales it by
    /// 0.001; e.g. a raw 2500 returns 2.5.
    /// </summary>
    internal static double get_distance_m(ulong point, ulong other)
    {
        return rb_num2dbl(rb_funcall(rb_funcall(point, rubyIdDistance, 1, other), rubyIdToMm, 0)) * 0.001;
    }

    /// <summary>
    /// AssemblyResolve handler. It maps a failed load, by substring of the simple assembly name, to
    /// one of six DLLs in a fixed plugin subfolder of the roaming application-data folder. For any
    /// other name it returns null, so other handlers or the runtime's normal failure take over.
    /// </summary>
    internal static Assembly LoadFromPluinsFolder(object sender, ResolveEventArgs args)
    {
        // AssemblyName parses the full display name, so version, culture and public key token are
        // dropped and only the simple name is matched below.
        string strName = new AssemblyName(args.Name).Name;
        // Satellite resource assemblies are excluded first. Without this test, a request for
        // OxyPlot.resources would match the OxyPlot branch and load the main DLL in place of a
        // resource assembly.
        if (!strName.Contains("sodWindow.resources") && !strName.Contains("Xceed.Wpf.Toolkit.resources") && !strName.Contains("OxyPlot.resources") && !strName.Contains("OxyPlot.Wpf.resources") && !strName.Contains("OxyPlot.Xps.resources"))
        {
            string LoadFilePath;
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The folder is relative and is joined to the application-data path; it keeps its
            // trailing separator because each branch appends only a file name with string.Concat.
            string pluginFolder = "SketchUp\\SketchUp 2017\\SketchUp\\Plugins\\sod_autostructure\\x64\\2017\\";
            // Branch order matters because Contains is a substring test. OxyPlot.Wpf and
            // OxyPlot.Xps must be tested before plain OxyPlot, or both would resolve to
            // OxyPlot.dll. Likewise, any name that contains sodWindow maps to sodWindow.dll.
            if (strName.Contains("sodWindow"))
            {
                LoadFilePath = Path.Combine(appData, string.Concat(pluginFolder, "sodWindow.dll"));
            }
            else if (strName.Contains("OxyPlot.Wpf"))
            {
                LoadFilePath = Path.Combine(appData, string.Concat(pluginFolder, "OxyPlot.Wpf.dll"));
            }
            else if (strName.Contains("OxyPlot.Xps"))
            {
                LoadFilePath = Path.Combine(appData, string.Concat(pluginFolder, "OxyPlot.Xps.dll"));
            }
            else if (strName.Contains("OxyPlot"))
            {
                // Reached only for names that contain OxyPlot but are neither the Wpf nor the Xps
                // variant.
                LoadFilePath = Path.Combine(appData, string.Concat(pluginFolder, "OxyPlot.dll"));
            }
            else if (strName.Contains("Xceed.Wpf.Toolkit"))
            {
                LoadFilePath = Path.Combine(appData, string.Concat(pluginFolder, "Xceed.Wpf.Toolkit.dll"));
            }
            else if (strName.Contains("sodEngine"))
            {
                LoadFilePath = Path.Combine(appData, string.Concat(pluginFolder, "sodEngine.dll"));
            }
            else
            {
                // A name outside the six known families is left for other resolvers.
                return null;
            }
            // A missing file yields null rather than an exception, so the runtime reports its own
            // load failure. LoadFrom uses the load-from context, so dependencies that sit next to
            // the loaded file can be found there.
            return !File.Exists(LoadFilePath) ? null : Assembly.LoadFrom(LoadFilePath);
        }
        return null;
    }

    /// <summary>
    /// Subscribes LoadFromPluinsFolder to the current domain's AssemblyResolve event. Each call
    /// adds another subscription, so calling it twice makes the handler run twice per failed load.
    /// </summary>
    internal static void ResolveAssembly()
    {
        AppDomain.CurrentDomain.AssemblyResolve += LoadFromPluinsFolder;
    }

    /// <summary>
    /// Stores the Ruby wrapper VALUE in the first eight bytes of self, then prepares the thread and
    /// assembly resolution before CreateWindowAccess runs.
    /// </summary>
    internal static unsafe SODMain* InitializeSodMain(SODMain* self, ulong _SOD_DLL_WRAPPER)
    {
        *(long*)self = (long)_SOD_DLL_WRAPPER;
        // Fixes the culture of the calling thread only. Managed number and date formatting on this
        // thread, such as the decimal separator, then follows en-US regardless of the user's
        // settings.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        // Must run before CreateWindowAccess, since it may touch the plugin assemblies that only
        // this handler can locate.
        ResolveAssembly();
        // The access handle lives in the second 8-byte slot, so self must span at least 16 bytes,
        // matching the size DisposeSodMain frees.
        CreateWindowAccess(self);
        return self;
    }

    /// <summary>
    /// Returns the Ruby ID for name. rb_intern keeps its own copy of the text, so the temporary
    /// ANSI buffer is freed straight after the call.
    /// </summary>
    internal static unsafe ulong InternRubyId(string name)
    {
        IntPtr hglobal = Marshal.StringToHGlobalAnsi(name);
        ulong id = rb_intern((sbyte*)hglobal.ToPointer());
        Marshal.FreeHGlobal(hglobal);
        return id;
    }

    /// <summary>
    /// Fills the cached method IDs used by GetPointXMm, GetPointYMm, LengthToDouble, DoubleToLength
    /// and get_distance_m. Until it runs those fields are zero, so it has to come before any of
    /// those conversions.
    /// </summary>
    internal static void InternRubyIds()
    {
        rubyIdToMm = InternRubyId("to_mm");
        rubyIdX = InternRubyId("x");
        rubyIdY = InternRubyId("y");
        rubyIdDistance = InternRubyId("distance");
        rubyIdMm = InternRubyId("mm");
    }

    /// <summary>
    /// Creates the window access object (which starts the window thread) and keeps it through the
    /// GCHandle at offset 8 of self.
    /// </summary>
    internal static unsafe void CreateWindowAccess(SODMain* self)
    {
        // Offset 8 skips the Ruby VALUE that InitializeSodMain stores at offset 0.
        ManagedHandle* access = (ManagedHandle*)((byte*)self + 8);
        // The handle is created with no target first and filled in the next step. If constructing
        // SODWpfAccess throws, the slot still holds a valid, empty handle that ReleaseWindowAccess
        // can free.
        AllocAccessHandle(access);
        SetAccessToHandle(access, new SODWpfControl.SODWpfAccess());
    }

    /// <summary>
    /// SetValueFb, SetValueFc and SetValueFd each store v in the first field of self and return
    /// self, so the call can be used as an expression. The first two write 8-byte pointers;
    /// SetValueFd writes a 4-byte int.
    /// </summary>
    internal static unsafe boost.fb* SetValueFb(boost.fb* self, sbyte* v)
    {
        *(long*)self = (long)v;
        return self;
    }

    internal static unsafe boost.fc* SetValueFc(boost.fc* self, sbyte* v)
    {
        *(long*)self = (long)v;
        return self;
    }

    internal static unsafe boost.fd* SetValueFd(boost.fd* self, int v)
    {
        *(int*)self = v;
        return self;
    }

    /// <summary>
    /// Has an empty body, as do the other Dispose, Destroy and Initialize methods here that contain
    /// no statements; callers can invoke them unconditionally.
    /// </summary>
    internal static unsafe void DisposeException(std.exception* exception)
    {
    }

    /// <summary>
    /// DisposeFe, DisposeMultiPolygon, DisposeOpaqueObject and DisposeFr reinterpret self as the
    /// layout their routine expects and delegate to it. Each cast assumes the object begins with
    /// that layout.
    /// </summary>
    internal static unsafe void DisposeFe(std.fe* self)
    {
        awl((std.ft*)self);
    }

    internal static unsafe void DisposeMultiPolygon(boost.geometry.model.multi_polygon* self)
    {
        axb((std.PolygonBuffer*)self);
    }

    internal static unsafe void DisposeOpaqueObject(std.OpaqueObject* self)
    {
        awv(self);
    }

    internal static unsafe void DisposeFr(std.fr* self)
    {
        ayh((std.FrGeBase*)self);
    }

    /// <summary>
    /// Reads the GCHandle stored in the 8-byte slot and returns its target. A handle allocated by
    /// AllocAccessHandle but never set yields null, and a zeroed slot makes the GCHandle conversion
    /// throw InvalidOperationException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SODWpfControl.SODWpfAccess GetAccessFromHandle(ManagedHandle* self)
    {
        IntPtr nativeHandle = new IntPtr(*(long*)self);
        GCHandle gcHandle = (GCHandle)nativeHandle;
        return (SODWpfControl.SODWpfAccess)gcHandle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place. The slot keeps the same handle value,
    /// so no second handle is allocated, and an earlier target becomes collectable if nothing else
    /// holds it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ManagedHandle* SetAccessToHandle(ManagedHandle* self, SODWpfControl.SODWpfAccess t)
    {
        IntPtr nativeHandle = new IntPtr(*(long*)self);
        GCHandle gcHandle = (GCHandle)nativeHandle;
        gcHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Allocates a strong GCHandle with no target and writes its IntPtr into the slot. The handle
    /// stays alive until it is freed, as ReleaseWindowAccess does, so each allocation needs exactly
    /// one matching Free.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ManagedHandle* AllocAccessHandle(ManagedHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = (long)value.ToPointer();
        return self;
    }

    internal static unsafe void DisposeCharBuffer(msclr.interop.details.char_buffer* self)
    {
        // Releases the block whose address is stored in the first eight bytes of the buffer.
        deleteArray((void*)*(long*)self);
    }

    internal static unsafe void DisposeFx(std.fx* self)
    {
    }

    internal static unsafe void DeallocateUlongs(std.UlongAllocator* self, ulong* _Ptr, ulong _Count)
    {
        // Passes the element count and an 8-byte element size, so DeallocateBlock receives the same
        // arguments the allocation used; a mismatch would corrupt a sized free.
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    /// <summary>
    /// RebindAllocatorGc, RebindAllocatorGb, RebindAllocatorGa, RebindAllocatorIi and
    /// RebindAllocatorIo return the same address typed as a different allocator; nothing is copied
    /// or allocated.
    /// </summary>
    internal static unsafe std.PolygonAllocator* RebindAllocatorGc(std.gc* self)
    {
        return (std.PolygonAllocator*)self;
    }

    /// <summary>
    /// Releases _Count polygons at 48 bytes each. As with the other Deallocate methods here, the
    /// count and size must describe the block exactly as it was obtained.
    /// </summary>
    internal static unsafe void DeallocatePolygon(std.PolygonAllocator* self, boost.geometry.model.polygon* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 48UL);
    }

    /// <summary>
    /// Shares ayh with DisposeFr and DisposeFrGeBase, so ge, fr and their base layout all go down
    /// one release path.
    /// </summary>
    internal static unsafe void DisposeGe(std.ge* self)
    {
        ayh((std.FrGeBase*)self);
    }

    /// <summary>
    /// Frees the single 64-byte block whose address sits in the first field of self. Unlike the
    /// FreeAndClear methods, it leaves that field unchanged, so the caller must not free through it
    /// again.
    /// </summary>
    internal static unsafe void FreeProxyGi(std.gi* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 64UL);
    }

    internal static unsafe void FreeProxyGj(std.gj* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 40UL);
    }

    internal static unsafe void DisposeBxty(std.fy._Bxty* self)
    {
    }

    internal static unsafe ulong GetMaxSize(std.fa* self)
    {
        return long.MaxValue;
    }

    internal static unsafe std.PointXyAllocator* RebindAllocatorGb(std.gb* self)
    {
        return (std.PointXyAllocator*)self;
    }

    /// <summary>
    /// Construct iterator methods such as this one store only the element address in the first 8
    /// bytes; the container argument is not stored, so the iterator carries no link back to its
    /// container.
    /// </summary>
    internal static unsafe std.PolygonIterator* ConstructPolygonIterator(std.PolygonIterator* self, boost.geometry.model.polygon* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void DisposeFrGeBase(std.FrGeBase* self)
    {
        ayh(self);
    }

    internal static unsafe std.gf* ConstructIteratorGf(std.gf* self, std.gg* _Pnode, std.gh* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// DeallocateNodeGg releases single gg nodes with the same 64-byte size, so the two must stay
    /// in step if the node layout changes.
    /// </summary>
    internal static unsafe void DeallocateGg(std.gp* self, std.gg* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 64UL);
    }

    internal static unsafe void DeallocateGo(std.gr* self, std.go* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 40UL);
    }

    internal static unsafe void DestroyElementsPointXy(std.PointXyBuffer* self, boost.geometry.model.d2.point_xy* _First, boost.geometry.model.d2.point_xy* _Last)
    {
    }

    internal static unsafe ulong GetMaxElementCount(std.PointXyBuffer* self)
    {
        return 1152921504606846975UL;
    }

    internal static unsafe void DeallocatePointXy(std.PointXyAllocator* self, boost.geometry.model.d2.point_xy* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 16UL);
    }

    internal static unsafe std.gs* ConstructIteratorGs(std.gs* self, std.go* _Pnode, std.gq* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// The Unfancy methods return their argument unchanged, because the pointers here are already
    /// plain addresses and need no conversion.
    /// </summary>
    internal static unsafe ulong* UnfancyUlong(ulong* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyUlong(std.UlongAllocator* allocator, ulong* _Ptr)
    {
    }

    internal static unsafe boost.geometry.model.polygon* UnfancyPolygon(boost.geometry.model.polygon* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe boost.geometry.model.d2.point_xy* UnfancyPointXy(boost.geometry.model.d2.point_xy* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyPointXy(std.PointXyAllocator* allocator, boost.geometry.model.d2.point_xy* _Ptr)
    {
    }

    internal static unsafe void DestroyRangeUint(uint* _First, uint* _Last, std.UintAllocator* _Al)
    {
    }

    internal static unsafe void DestroyRangePointXy(boost.geometry.model.d2.point_xy* _First, boost.geometry.model.d2.point_xy* _Last, std.PointXyAllocator* _Al)
    {
    }

    internal static unsafe boost.geometry.model.ring* AssignRing(boost.geometry.model.ring* self, boost.geometry.model.ring* other)
    {
        // Copies the container state from other into self through AssignPointXyBuffer; self is returned so
        // assignments can be chained.
        AssignPointXyBuffer((std.PointXyBuffer*)self, (std.PointXyBuffer*)other);
        return self;
    }

    /// <summary>
    /// DisposeRing and DestroyRing both treat a ring as a point buffer and hand it to bai, so a
    /// ring's storage is released the same way as a bare point buffer's.
    /// </summary>
    internal static unsafe void DisposeRing(boost.geometry.model.ring* self)
    {
        bai((std.PointXyBuffer*)self);
    }

    internal static unsafe void DisposePointXyBuffer(std.PointXyBuffer* self)
    {
        bai(self);
    }

    internal static unsafe std.RingAllocator* RebindAllocatorGa(std.ga* self)
    {
        return (std.RingAllocator*)self;
    }

    internal static unsafe void DeallocateRing(std.RingAllocator* self, boost.geometry.model.ring* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 24UL);
    }

    /// <summary>
    /// Copy iterator methods like this one copy the first 8 bytes of the container, its
    /// first-element address, into target and return target.
    /// </summary>
    internal static unsafe std.PointXyIterator* CopyPointXyIterator(std.PointXyBuffer* self, std.PointXyIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.PointXyIterator* ConstructPointXyIterator(std.PointXyIterator* self, boost.geometry.model.d2.point_xy* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// The dispose routines from here on cast self to the buffer layout their routine expects and
    /// delegate; each cast assumes self begins with that layout.
    /// </summary>
    internal static unsafe void DisposeBufferedRingCollection(boost.geometry.detail.buffer.buffered_ring_collection* self)
    {
        bck((std.BufferedRingBuffer*)self);
    }

    internal static unsafe void DisposeRobustRing(boost.geometry.model.robust_ring* self)
    {
        bci((std.RobustPointBuffer*)self);
    }

    internal static unsafe void DisposeHj(boost.geometry.detail.buffer.hj* self)
    {
        bak((std.RingBuffer*)self);
    }

    internal static unsafe void DisposeHk(boost.geometry.hk* self)
    {
        bch((std.hm*)self);
    }

    internal static unsafe void DisposeHl(std.hl* self)
    {
        bcg((std.ht*)self);
    }

    internal static unsafe void DisposeRobustOriginalBuffer(std.RobustOriginalBuffer* self)
    {
        bcj(self);
    }

    internal static unsafe void DisposePieceBuffer(std.PieceBuffer* self)
    {
        bcl(self);
    }

    internal static unsafe void DisposeBufferTurnInfoBuffer(std.BufferTurnInfoBuffer* self)
    {
        bcm(self);
    }

    internal static unsafe void FreeProxyIe(std.ie* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 72UL);
    }

    internal static unsafe void DeallocateHy(std.ih* self, boost.geometry.hy* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 120UL);
    }

    internal static unsafe std.RobustPointAllocator* RebindAllocatorIi(std.ii* self)
    {
        return (std.RobustPointAllocator*)self;
    }

    internal static unsafe void DeallocateRobustPoint(std.RobustPointAllocator* self, boost.geometry.model.robust_point* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 16UL);
    }

    internal static unsafe void DeallocateRobustOriginal(std.RobustOriginalAllocator* self, boost.geometry.detail.buffer.buffered_piece_collection.robust_original* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 88UL);
    }

    internal static unsafe std.BufferedRingAllocator* RebindAllocatorIo(std.io* self)
    {
        return (std.BufferedRingAllocator*)self;
    }

    internal static unsafe void DeallocateBufferedRing(std.BufferedRingAllocator* self, boost.geometry.detail.buffer.buffered_ring* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 32UL);
    }

    internal static unsafe void DeallocatePiece(std.PieceAllocator* self, boost.geometry.detail.buffer.buffered_piece_collection.piece* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 264UL);
    }

    internal static unsafe void DeallocateBufferTurnInfo(std.BufferTurnInfoAllocator* self, boost.geometry.detail.buffer.buffer_turn_info* _Ptr, ulong _Count)
    {
        // Buffer turn infos use the largest element size in this group, 544 bytes. Passing a
        // different size for the same block would describe a different allocation to
        // DeallocateBlock.
        DeallocateBlock(_Ptr, _Count, 544UL);
    }

    internal static unsafe std.RingIterator* ConstructRingIterator(std.RingIterator* self, boost.geometry.model.ring* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// DeallocateNodeIvAlt and DeallocateNodeIv pass identical arguments, each releasing one
    /// 72-byte node through DeallocateBlock.
    /// </summary>
    internal static unsafe void DeallocateNodeIvAlt(std.ie* self, std.iv* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 72UL);
    }

    internal static unsafe std.cw* CopyIteratorCw(std.ht* self, std.cw* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void MoveRangeRobustTurn(std.RobustTurnBuffer* self, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _First, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Last, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Dest)
    {
        // The two default arguments are empty tag values used only to select the overload of bjs.
        bjs(_First, _Last, _Dest, (std.RobustTurnAllocator*)self, default, default);
    }

    internal static unsafe void DeallocateRobustTurn(std.RobustTurnAllocator* self, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 96UL);
    }

    internal static unsafe void DeallocateIv(std.ja* self, std.iv* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 72UL);
    }

    internal static unsafe std.RobustPointIterator* ConstructRobustPointIterator(std.RobustPointIterator* self, boost.geometry.model.robust_point* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.RobustOriginalIterator* ConstructRobustOriginalIterator(std.RobustOriginalIterator* self, boost.geometry.detail.buffer.buffered_piece_collection.robust_original* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.jb* ConstructIteratorJb(std.jb* self, std.iv* _Pnode, std.iz* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe boost.geometry.model.ring* UnfancyRing(boost.geometry.model.ring* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyRing(std.RingAllocator* allocator, boost.geometry.model.ring* _Ptr)
    {
        bai((std.PointXyBuffer*)_Ptr);
    }

    internal static unsafe void ComputeDistanceStrategy(boost.geometry.model.robust_point* geometry1, boost.geometry.model.d2.point_xy* geometry2, boost.geometry.detail.gx* strategy)
    {
        bjn(geometry1, geometry2, strategy);
    }

    internal static unsafe boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* UnfancyRobustTurn(boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyRobustTurn(std.RobustTurnAllocator* allocator, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Ptr)
    {
    }

    internal static unsafe void DestroyRangeHy(boost.geometry.hy* _First, boost.geometry.hy* _Last, std.ih* _Al)
    {
    }

    internal static unsafe void DestroyRangeBufferTurnInfo(boost.geometry.detail.buffer.buffer_turn_info* _First, boost.geometry.detail.buffer.buffer_turn_info* _Last, std.BufferTurnInfoAllocator* _Al)
    {
    }

    internal static unsafe void DestroyRangeRobustTurn(boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _First, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Last, std.RobustTurnAllocator* _Al)
    {
    }

    internal static unsafe void DisposeJh(std.jh* self)
    {
        bfk((std.jt*)self);
    }

    internal static unsafe void DisposeJk(std.jk* self)
    {
        bff((std.jq*)self);
    }

    internal static unsafe void DisposeJl(std.jl* self)
    {
        bfp((std.jy*)self);
    }

    internal static unsafe void DisposeJm(std.jm* self)
    {
        bfo((std.jx*)self);
    }

    internal static unsafe std.jo* CopyIteratorJo(std.jq* self, std.jo* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.PolygonIterator* CopyPolygonIterator(std.PolygonBuffer* self, std.PolygonIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DisposeRingIdentifierBuffer(std.RingIdentifierBuffer* self)
    {
        bgb(self);
    }

    internal static unsafe void DisposeJz(std.jz* self)
    {
        bfr((std.ka*)self);
    }

    internal static unsafe void FreeProxyKd(std.kd* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 80UL);
    }

    internal static unsafe void FreeProxyKi(std.ki* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 152UL);
    }

    internal static unsafe void FreeProxyKm(std.km* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 72UL);
    }

    internal static unsafe std.kn* CopyIteratorKn(std.jx* self, std.kn* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void FreeProxyKo(std.ko* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 64UL);
    }

    internal static unsafe void FreeProxyKq(std.kq* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 32UL);
    }

    internal static unsafe std.kg* CopyIteratorKg(std.jt* self, std.kg* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DeallocateRingIdentifier(std.RingIdentifierAllocator* self, boost.geometry.ring_identifier* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 24UL);
    }

    internal static unsafe std.la* CopyIteratorLa(std.jy* self, std.la* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.ks* ConstructIteratorKs(std.ks* self, std.kb* _Pnode, std.kc* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe void DeallocateKb(std.ld* self, std.kb* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 80UL);
    }

    internal static unsafe void DeallocateKt(std.lf* self, std.kt* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 152UL);
    }

    internal static unsafe void DeallocateKw(std.lg* self, std.kw* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 72UL);
    }

    internal static unsafe void DeallocateKz(std.lj* self, std.kz* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 64UL);
    }

    internal static unsafe void DeallocateLb(std.lk* self, std.lb* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 32UL);
    }

    internal static unsafe std.kv* ConstructIteratorKv(std.kv* self, std.kw* _Pnode, std.kx* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.lh* ConstructIteratorLh(std.lh* self, std.kz* _Pnode, std.li* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.lm* ConstructIteratorLm(std.lm* self, std.lb* _Pnode, std.lc* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ll* ConstructIteratorLl(std.ll* self, std.kt* _Pnode, std.le* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe int WithinPointGeometry(boost.geometry.model.robust_point* point, boost.geometry.model.robust_ring* geometry, boost.geometry.strategy.within.jn* strategy)
    {
        return brd(point, geometry, strategy);
    }

    internal static unsafe void DestroyRangeKj(boost.geometry.kj* _First, boost.geometry.kj* _Last, std.ku* _Al)
    {
    }

    internal static unsafe void DestroyRangeRingIdentifier(boost.geometry.ring_identifier* _First, boost.geometry.ring_identifier* _Last, std.RingIdentifierAllocator* _Al)
    {
    }

    internal static unsafe void DisposeMb(std.mb* self)
    {
        bko((std.mx*)self);
    }

    internal static unsafe void DisposeMc(std.mc* self)
    {
    }

    internal static unsafe void DisposeMd(std.md* self)
    {
        bkm((std.mv*)self);
    }

    internal static unsafe void DisposeMe(std.me* self)
    {
        bkj((std.ms*)self);
    }

    internal static unsafe void DisposeMf(boost.geometry.detail.overlay.sort_by_side.mf* self)
    {
        blr((std.mo*)self);
    }

    internal static unsafe void DisposeMg(std.mg* self)
    {
    }

    internal static unsafe void DisposePieceIteratorBuffer(std.PieceIteratorBuffer* self)
    {
        blo(self);
    }

    internal static unsafe void DisposeBufferTurnInfoIteratorBuffer(std.BufferTurnInfoIteratorBuffer* self)
    {
        blp(self);
    }

    internal static unsafe void DisposeCqBuffer(std.CqBuffer* self)
    {
        blq(self);
    }

    internal static unsafe std.mu* CopyIteratorMu(std.mv* self, std.mu* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.cc* CopyIteratorCc(std.nd* self, std.cc* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DisposeNd(std.nd* self)
    {
        bmk(self);
    }

    internal static unsafe std.hz* CopyIteratorHz(std.BufferedRingBuffer* self, std.hz* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.cz* CopyIteratorCz(std.PieceBuffer* self, std.cz* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.ic* CopyIteratorIc(std.BufferTurnInfoBuffer* self, std.ic* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DisposeNf(std.nf* self)
    {
        bln((std.ni*)self);
    }

    internal static unsafe void DisposeNg(boost.geometry.ng* self)
    {
        bnt((std.jf*)self);
    }

    internal static unsafe void FreeProxyNj(std.nj* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 104UL);
    }

    internal static unsafe void FreeProxyNp(std.np* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 96UL);
    }

    internal static unsafe void MoveRangeTurnOperationIndex(std.TurnOperationIndexBuffer* self, boost.geometry.detail.overlay.turn_operation_index* _First, boost.geometry.detail.overlay.turn_operation_index* _Last, boost.geometry.detail.overlay.turn_operation_index* _Dest)
    {
        cao(_First, _Last, _Dest, (std.TurnOperationIndexAllocator*)self, default, default);
    }

    internal static unsafe void DeallocateTurnOperationIndex(std.TurnOperationIndexAllocator* self, boost.geometry.detail.overlay.turn_operation_index* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 16UL);
    }

    internal static unsafe void FreeProxyNr(std.nr* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 64UL);
    }

    internal static unsafe void MoveRangeMr(std.lu* self, boost.geometry.detail.overlay.mr* _First, boost.geometry.detail.overlay.mr* _Last, boost.geometry.detail.overlay.mr* _Dest)
    {
        cap(_First, _Last, _Dest, (std.nu*)self, default, default);
    }

    internal static unsafe void DeallocateMr(std.nu* self, boost.geometry.detail.overlay.mr* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 40UL);
    }

    internal static unsafe void DisposeJf(std.jf* self)
    {
        bnt(self);
    }

    internal static unsafe void DisposeNw(std.nw* self)
    {
    }

    internal static unsafe void DisposeNx(std.nx* self)
    {
    }

    internal static unsafe void FreeProxyNz(std.nz* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 48UL);
    }

    internal static unsafe void DeallocatePieceIterator(std.PieceIteratorAllocator* self, std.PieceIterator* _Ptr, ulong _Count)
    {
        // Iterator buffers hold one 8-byte address per element, hence size 8 here and in
        // DeallocateBufferTurnInfoIterator, DeallocateCq, DeallocateQc, DeallocateEh, DeallocateEa
        // and DeallocateRobustOriginalIterator.
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    internal static unsafe void DeallocateBufferTurnInfoIterator(std.BufferTurnInfoIteratorAllocator* self, std.BufferTurnInfoIterator* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    internal static unsafe void DeallocateCq(std.oc* self, std.cq* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    internal static unsafe void DeallocateMp(std.od* self, boost.geometry.detail.overlay.sort_by_side.mp* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 120UL);
    }

    internal static unsafe std.of* CopyIteratorOf(std.ms* self, std.of* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.oh* CopyIteratorOh(std.mx* self, std.oh* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void FreeAndClearNs(std.ns* self)
    {
        // Releases the single 16-byte block and zeroes the pointer, so a second call passes null
        // to DeallocateBlock rather than the freed address.
        DeallocateBlock((void*)*(long*)self, 1UL, 16UL);
        *(long*)self = 0L;
    }

    /// <summary>
    /// Same pattern as FreeAndClearNs for a different holder type. FreeAndClearQv and
    /// FreeAndClearUh repeat it: free one 16-byte block, then zero the field.
    /// </summary>
    internal static unsafe void FreeAndClearNt(std.nt* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 16UL);
        *(long*)self = 0L;
    }

    internal static unsafe std.eu* ConstructIteratorEu(std.eu* self, boost.geometry.detail.overlay.em* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void DeallocateEm(std.oi* self, boost.geometry.detail.overlay.em* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 200UL);
    }

    internal static unsafe std.cq* ConstructIteratorCq(std.cq* self, boost.geometry.hy* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.BufferedRingIterator* ConstructBufferedRingIterator(std.BufferedRingIterator* self, boost.geometry.detail.buffer.buffered_ring* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.BufferTurnInfoIterator* ConstructBufferTurnInfoIterator(std.BufferTurnInfoIterator* self, boost.geometry.detail.buffer.buffer_turn_info* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.PieceIterator* ConstructPieceIterator(std.PieceIterator* self, boost.geometry.detail.buffer.buffered_piece_collection.piece* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.ok* CopyIteratorOk(std.ni* self, std.ok* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DeallocateOe(std.om* self, std.oe* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 104UL);
    }

    internal static unsafe std.nm* ConstructIteratorNm(std.nm* self, std.nn* _Pnode, std.no* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe void DeallocateNn(std.oo* self, std.nn* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 96UL);
    }

    internal static unsafe void DeallocateOg(std.os* self, std.og* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 64UL);
    }

    internal static unsafe void DeallocateKj(std.ku* self, boost.geometry.kj* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 120UL);
    }

    internal static unsafe void DeallocateOj(std.ou* self, std.oj* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 48UL);
    }

    internal static unsafe std.ov* ConstructIteratorOv(std.ov* self, std.oe* _Pnode, std.ol* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ow* ConstructIteratorOw(std.ow* self, std.og* _Pnode, std.oq* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ox* ConstructIteratorOx(std.ox* self, std.oj* _Pnode, std.ot* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe boost.geometry.detail.buffer.buffered_piece_collection.robust_original* UnfancyRobustOriginal(boost.geometry.detail.buffer.buffered_piece_collection.robust_original* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe boost.geometry.detail.buffer.buffered_piece_collection.piece* UnfancyPiece(boost.geometry.detail.buffer.buffered_piece_collection.piece* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Unlike the empty Destroy methods, DestroyPiece runs bst on the element, so that call must
    /// stay before the storage is released with DeallocatePiece.
    /// </summary>
    internal static unsafe void DestroyPiece(std.PieceAllocator* allocator, boost.geometry.detail.buffer.buffered_piece_collection.piece* _Ptr)
    {
        bst(_Ptr);
    }

    internal static unsafe boost.geometry.detail.overlay.turn_operation_index* UnfancyTurnOperationIndex(boost.geometry.detail.overlay.turn_operation_index* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyTurnOperationIndex(std.TurnOperationIndexAllocator* allocator, boost.geometry.detail.overlay.turn_operation_index* _Ptr)
    {
    }

    internal static unsafe boost.geometry.detail.overlay.mr* UnfancyMr(boost.geometry.detail.overlay.mr* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyMr(std.nu* allocator, boost.geometry.detail.overlay.mr* _Ptr)
    {
    }

    internal static unsafe void DestroyRangePieceIterator(std.PieceIterator* _First, std.PieceIterator* _Last, std.PieceIteratorAllocator* _Al)
    {
    }

    internal static unsafe void DestroyRangeBufferTurnInfoIterator(std.BufferTurnInfoIterator* _First, std.BufferTurnInfoIterator* _Last, std.BufferTurnInfoIteratorAllocator* _Al)
    {
    }

    internal static unsafe void DestroyRangeCq(std.cq* _First, std.cq* _Last, std.oc* _Al)
    {
    }

    internal static unsafe void DestroyRangeMp(boost.geometry.detail.overlay.sort_by_side.mp* _First, boost.geometry.detail.overlay.sort_by_side.mp* _Last, std.od* _Al)
    {
    }

    internal static unsafe void DestroyRangeTurnOperationIndex(boost.geometry.detail.overlay.turn_operation_index* _First, boost.geometry.detail.overlay.turn_operation_index* _Last, std.TurnOperationIndexAllocator* _Al)
    {
    }

    internal static unsafe void DestroyRangeEm(boost.geometry.detail.overlay.em* _First, boost.geometry.detail.overlay.em* _Last, std.oi* _Al)
    {
    }

    internal static unsafe void DestroyRangeMr(boost.geometry.detail.overlay.mr* _First, boost.geometry.detail.overlay.mr* _Last, std.nu* _Al)
    {
    }

    internal static unsafe boost.geometry.hy* UnfancyHy(boost.geometry.hy* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyHy(std.ih* allocator, boost.geometry.hy* _Ptr)
    {
    }

    internal static unsafe void DisposePf(std.pf* self)
    {
    }

    internal static unsafe void DisposePg(std.pg* self)
    {
        bsz((std.py*)self);
    }

    internal static unsafe void DisposePl(std.pl* self)
    {
    }

    internal static unsafe void DisposePr(std.pr* self)
    {
        bun(self);
    }

    internal static unsafe std.pv* CopyIteratorPv(std.py* self, std.pv* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DisposeQe(std.qe* self)
    {
        buw(self);
    }

    internal static unsafe void DisposeRobustOriginalIteratorBuffer(std.RobustOriginalIteratorBuffer* self)
    {
        buy(self);
    }

    internal static unsafe void InitializeKa(std.ka* self, std._Nil nil)
    {
    }

    internal static unsafe std.bx* CopyIteratorBx(std.jt* self, std.bx* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DisposeRobustTurnBuffer(std.RobustTurnBuffer* self)
    {
        bvq(self);
    }

    internal static unsafe std.BufferedRingIterator* CopyBufferedRingIterator(std.BufferedRingBuffer* self, std.BufferedRingIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.RingIterator* CopyRingIterator(std.RingBuffer* self, std.RingIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe ulong GetMaxElementCount(std.RingIdentifierBuffer* self)
    {
        return 768614336404564650UL;
    }

    internal static unsafe void InitializeFt(std.ft* self, std._Nil nil)
    {
    }

    internal static unsafe void FreeProxyQu(std.qu* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 80UL);
    }

    /// <summary>
    /// The MoveRange methods share one shape: the buffer pointer is reinterpreted as its allocator
    /// and passed with the range to a helper, together with the two default tag values described at
    /// MoveRangeRobustTurn.
    /// </summary>
    internal static unsafe void MoveRangePieceIterator(std.PieceIteratorBuffer* self, std.PieceIterator* _First, std.PieceIterator* _Last, std.PieceIterator* _Dest)
    {
        chu(_First, _Last, _Dest, (std.PieceIteratorAllocator*)self, default, default);
    }

    internal static unsafe void MoveRangeBufferTurnInfoIterator(std.BufferTurnInfoIteratorBuffer* self, std.BufferTurnInfoIterator* _First, std.BufferTurnInfoIterator* _Last, std.BufferTurnInfoIterator* _Dest)
    {
        chv(_First, _Last, _Dest, (std.BufferTurnInfoIteratorAllocator*)self, default, default);
    }

    internal static unsafe void MoveRangeCq(std.CqBuffer* self, std.cq* _First, std.cq* _Last, std.cq* _Dest)
    {
        chw(_First, _Last, _Dest, (std.oc*)self, default, default);
    }

    internal static unsafe void MoveRangeMp(std.mo* self, boost.geometry.detail.overlay.sort_by_side.mp* _First, boost.geometry.detail.overlay.sort_by_side.mp* _Last, boost.geometry.detail.overlay.sort_by_side.mp* _Dest)
    {
        chx(_First, _Last, _Dest, (std.od*)self, default, default);
    }

    internal static unsafe void MoveRangeKj(std.jf* self, boost.geometry.kj* _First, boost.geometry.kj* _Last, boost.geometry.kj* _Dest)
    {
        chy(_First, _Last, _Dest, (std.ku*)self, default, default);
    }

    internal static unsafe std.RingIdentifierIterator* ConstructRingIdentifierIterator(std.RingIdentifierIterator* self, boost.geometry.ring_identifier* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void MoveRangeRingIdentifier(std.RingIdentifierBuffer* self, boost.geometry.ring_identifier* _First, boost.geometry.ring_identifier* _Last, boost.geometry.ring_identifier* _Dest)
    {
        cia(_First, _Last, _Dest, (std.RingIdentifierAllocator*)self, default, default);
    }

    internal static unsafe void DisposeQy(std.qy* self)
    {
    }

    internal static unsafe std.dz* ConstructIteratorDz(std.dz* self, boost.geometry.qq* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void DeallocateQq(std.qz* self, boost.geometry.qq* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 32UL);
    }

    internal static unsafe void FreeAndClearQv(std.qv* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 16UL);
        *(long*)self = 0L;
    }

    internal static unsafe void DeallocateRobustOriginalIterator(std.RobustOriginalIteratorAllocator* self, std.RobustOriginalIterator* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    /// <summary>
    /// Classifies s against the long range with plain double comparisons. For example, 1e19 gives
    /// cPosOverflow, -1e19 gives cNegOverflow and 42.5 gives cInRange. NaN fails both comparisons
    /// and is reported as cInRange.
    /// </summary>
    internal static boost.numeric.range_check_result CheckLongRange(double s)
    {
        if (s <= long.MinValue - 1d)
        {
            return boost.numeric.range_check_result.cNegOverflow;
        }
        if (s >= long.MaxValue + 1d)
        {
            return boost.numeric.range_check_result.cPosOverflow;
        }
        return boost.numeric.range_check_result.cInRange;
    }

    internal static unsafe std.ra* ConstructIteratorRa(std.ra* self, std.qs* _Pnode, std.qt* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe void DeallocateQs(std.rc* self, std.qs* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 80UL);
    }

    /// <summary>
    /// Gives one segment's crossing contribution for a point-in-ring count, returning 0 whenever
    /// cbr returns true. Only the first 8-byte coordinate of each point is compared. eq1 and eq2
    /// are read after cbr returns, so cbr is expected to have set them.
    /// </summary>
    internal static unsafe int WithinCount(boost.geometry.model.robust_point* point, boost.geometry.model.robust_point* seg1, boost.geometry.model.robust_point* seg2, boost.geometry.strategy.within.jn.counter* state, bool* eq1, bool* eq2)
    {
        if (cbr(point, seg1, seg2, state, eq1, eq2))
        {
            return 0;
        }
        long pointX = *(long*)point;
        long seg1X = *(long*)seg1;
        long seg2X = *(long*)seg2;
        // With *eq1 set, the result is a half step of 1 or -1 decided by where seg2 lies. For
        // point x 5, seg2 x 9 gives 1 and seg2 x 2 gives -1.
        if (*eq1)
        {
            return seg2X > pointX ? 1 : -1;
        }
        // With *eq2 set, the sign comes from seg1 and is inverted: against point x 5, seg1 x 9
        // gives -1 and seg1 x 2 gives 1.
        if (*eq2)
        {
            return seg1X > pointX ? -1 : 1;
        }
        // A strict crossing counts double. With seg1 x 0, seg2 x 10 and point x 5 the result is 2;
        // the same segment reversed gives -2, and a segment wholly to one side gives 0.
        if (seg1X < pointX && seg2X > pointX)
        {
            return 2;
        }
        if (seg2X < pointX && seg1X > pointX)
        {
            return -2;
        }
        return 0;
    }

    /// <summary>
    /// The first field of the ring is read as its element pointer, so this returns the address of
    /// the first point without checking whether the ring is empty.
    /// </summary>
    internal static unsafe boost.geometry.model.d2.point_xy* GetRingFirstPoint(boost.geometry.model.ring* rng)
    {
        return (boost.geometry.model.d2.point_xy*)*(long*)rng;
    }

    /// <summary>
    /// Asks cfs about the points with indexes 0, 1 and 2 in turn. The &amp;&amp; chain stops at the
    /// first false, so later points are not examined once one fails.
    /// </summary>
    internal static unsafe bool AreAllPointsInsideBuffer(boost.geometry.detail.buffer.buffered_ring_collection* geometry1, boost.geometry.detail.buffer.buffered_ring_collection* geometry2, boost.geometry.segment_identifier* seg_id, boost.geometry.model.d2.point_xy* point1, boost.geometry.model.d2.point_xy* point2, boost.geometry.model.d2.point_xy* point3)
    {
        return cfs(geometry1, geometry2, seg_id, 0, point1) && cfs(geometry1, geometry2, seg_id, 1, point2) && cfs(geometry1, geometry2, seg_id, 2, point3);
    }

    /// <summary>
    /// cgz runs first; IsRelateMatrixTouching, with its own two checks, runs only when cgz returns
    /// false.
    /// </summary>
    internal static unsafe bool IsRelateMatrixMatch(boost.geometry.detail.relate.matrix* matrix)
    {
        return cgz(matrix) || IsRelateMatrixTouching(matrix);
    }

    /// <summary>
    /// Copies the range through cpo, with the buffer reinterpreted as its allocator, and returns
    /// cpo's result. UninitializedCopyRingIdentifier makes the same call with an explicit
    /// allocator.
    /// </summary>
    internal static unsafe boost.geometry.ring_identifier* CopyRangeRingIdentifier(std.RingIdentifierBuffer* self, boost.geometry.ring_identifier* _First, boost.geometry.ring_identifier* _Last, boost.geometry.ring_identifier* _Dest)
    {
        return cpo(_First, _Last, _Dest, (std.RingIdentifierAllocator*)self, default, default);
    }

    /// <summary>
    /// Returns 0 when the segment has zero length or p coincides with segment_b. Otherwise it
    /// returns -1 when b minus p has the same per-axis signs as b minus a, and 1 when it does not.
    /// With a=(0,0) and b=(5,0), p=(2,0) gives -1 and p=(8,0) gives 1.
    /// </summary>
    internal static unsafe int SideOfSegment(boost.geometry.model.d2.point_xy* segment_a, boost.geometry.model.d2.point_xy* segment_b, boost.geometry.model.d2.point_xy* p)
    {
        int segmentSideX = ComparePointsXDouble(segment_b, segment_a);
        int segmentSideY = ComparePointsYDouble(segment_b, segment_a);
        if (segmentSideX == 0 && segmentSideY == 0)
        {
            return 0;
        }
        // segment_b is the first argument in both pairs of comparisons, so both sign pairs are
        // measured from b and can be compared directly.
        int pointSideX = ComparePointsXDouble(segment_b, p);
        int pointSideY = ComparePointsYDouble(segment_b, p);
        if (pointSideX == 0 && pointSideY == 0)
        {
            return 0;
        }
        // Direction is compared per axis as signs from ComparePointsXDouble and ComparePointsYDouble;
        // e.g. both (-1, 0) gives -1.
        return segmentSideX == pointSideX && segmentSideY == pointSideY ? -1 : 1;
    }

    internal static unsafe std.PieceIterator* UnfancyPieceIterator(std.PieceIterator* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyPieceIterator(std.PieceIteratorAllocator* allocator, std.PieceIterator* _Ptr)
    {
    }

    internal static unsafe std.BufferTurnInfoIterator* UnfancyBufferTurnInfoIterator(std.BufferTurnInfoIterator* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyBufferTurnInfoIterator(std.BufferTurnInfoIteratorAllocator* allocator, std.BufferTurnInfoIterator* _Ptr)
    {
    }

    internal static unsafe std.cq* UnfancyCq(std.cq* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyCq(std.oc* allocator, std.cq* _Ptr)
    {
    }

    internal static unsafe boost.geometry.detail.overlay.sort_by_side.mp* UnfancyMp(boost.geometry.detail.overlay.sort_by_side.mp* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyMp(std.od* allocator, boost.geometry.detail.overlay.sort_by_side.mp* _Ptr)
    {
    }

    internal static unsafe boost.geometry.kj* UnfancyKj(boost.geometry.kj* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyKj(std.ku* allocator, boost.geometry.kj* _Ptr)
    {
    }

    internal static unsafe boost.geometry.ring_identifier* UnfancyRingIdentifier(boost.geometry.ring_identifier* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyRingIdentifier(std.RingIdentifierAllocator* allocator, boost.geometry.ring_identifier* _Ptr)
    {
    }

    internal static unsafe void DestroyRangeQq(boost.geometry.qq* _First, boost.geometry.qq* _Last, std.qz* _Al)
    {
    }

    internal static unsafe boost.geometry.detail.overlay.em* UnfancyEm(boost.geometry.detail.overlay.em* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyEm(std.oi* allocator, boost.geometry.detail.overlay.em* _Ptr)
    {
    }

    internal static unsafe void DestroyRangeQd(boost.geometry.detail.overlay.qd* _First, boost.geometry.detail.overlay.qd* _Last, std.qf* _Al)
    {
    }

    internal static unsafe void DestroyRangeRobustOriginalIterator(std.RobustOriginalIterator* _First, std.RobustOriginalIterator* _Last, std.RobustOriginalIteratorAllocator* _Al)
    {
    }

    internal static unsafe void DisposeRm(boost.geometry.rm* self)
    {
        ccz((std.rs*)self);
    }

    internal static unsafe std.ne* CopyIteratorNe(std.lu* self, std.ne* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.ch* CopyIteratorCh(std.lu* self, std.ch* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.cq* CopyIteratorCq(std.hm* self, std.cq* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.RobustPointIterator* CopyRobustPointIterator(std.RobustPointBuffer* self, std.RobustPointIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.PieceIterator* CopyPieceIterator(std.PieceBuffer* self, std.PieceIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.BufferTurnInfoIterator* CopyBufferTurnInfoIterator(std.BufferTurnInfoBuffer* self, std.BufferTurnInfoIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Compares the first coordinates directly and calls cdm only when they are equal, so cdm never
    /// sees pairs that already differ in the first field.
    /// </summary>
    internal static unsafe bool AreEqualPoints(boost.geometry.model.robust_point* left, boost.geometry.model.robust_point* right)
    {
        long leftX = *(long*)left;
        long rightX = *(long*)right;
        return leftX == rightX && cdm(left, right);
    }

    internal static unsafe void MoveRangeRp(std.re* self, boost.geometry.detail.overlay.rp* _First, boost.geometry.detail.overlay.rp* _Last, boost.geometry.detail.overlay.rp* _Dest)
    {
        cqi(_First, _Last, _Dest, (std.rx*)self, default, default);
    }

    internal static unsafe void DeallocateRp(std.rx* self, boost.geometry.detail.overlay.rp* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 40UL);
    }

    internal static unsafe void MoveRangeRobustOriginalIterator(std.RobustOriginalIteratorBuffer* self, std.RobustOriginalIterator* _First, std.RobustOriginalIterator* _Last, std.RobustOriginalIterator* _Dest)
    {
        cqj(_First, _Last, _Dest, (std.RobustOriginalIteratorAllocator*)self, default, default);
    }

    internal static unsafe void DeallocateRy(std.rz* self, boost.geometry.ry* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 120UL);
    }

    internal static unsafe std.ea* ConstructIteratorEa(std.ea* self, boost.geometry.kj* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Tries IsRelateMatrixContained first and IsRelateMatrixWithin only when that fails. Both
    /// require the first byte of the matrix to be 70 before they consult their helper.
    /// </summary>
    internal static unsafe bool IsRelateMatrixTouching(boost.geometry.detail.relate.matrix* matrix)
    {
        return IsRelateMatrixContained(matrix) || IsRelateMatrixWithin(matrix);
    }

    internal static unsafe boost.geometry.ring_identifier* UninitializedCopyRingIdentifier(boost.geometry.ring_identifier* _First, boost.geometry.ring_identifier* _Last, boost.geometry.ring_identifier* _Dest, std.RingIdentifierAllocator* _Al)
    {
        return cpo(_First, _Last, _Dest, _Al, default, default);
    }

    /// <summary>
    /// Returns 0.0 unless bql holds for each of the three pairs. Otherwise cre decides which point
    /// leads the call to cpx. Every branch passes a cyclic rotation of (p1, p2, p), so only the
    /// leading point changes, not the cyclic order. With cre(p, p1) and cre(p, p2) both true, p
    /// leads.
    /// </summary>
    internal static unsafe double SideOfPoint(boost.geometry.model.d2.point_xy* p1, boost.geometry.model.d2.point_xy* p2, boost.geometry.model.d2.point_xy* p, boost.geometry.strategy.side.side_by_triangle.eps_policy* epsp)
    {
        if (bql(p1, p2) && bql(p1, p) && bql(p2, p))
        {
            if (cre(p, p1))
            {
                if (cre(p, p2))
                {
                    return cpx(p, p1, p2, epsp);
                }
                return cpx(p2, p, p1, epsp);
            }
            if (cre(p1, p2))
            {
                return cpx(p1, p2, p, epsp);
            }
            return cpx(p2, p, p1, epsp);
        }
        return 0.0;
    }

    internal static unsafe boost.geometry.detail.overlay.rp* UnfancyRp(boost.geometry.detail.overlay.rp* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyRp(std.rx* allocator, boost.geometry.detail.overlay.rp* _Ptr)
    {
    }

    internal static unsafe std.RobustOriginalIterator* UnfancyRobustOriginalIterator(std.RobustOriginalIterator* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyRobustOriginalIterator(std.RobustOriginalIteratorAllocator* allocator, std.RobustOriginalIterator* _Ptr)
    {
    }

    internal static unsafe void DestroyRangeRy(boost.geometry.ry* _First, boost.geometry.ry* _Last, std.rz* _Al)
    {
    }

    internal static unsafe void DestroyRangeRp(boost.geometry.detail.overlay.rp* _First, boost.geometry.detail.overlay.rp* _Last, std.rx* _Al)
    {
    }

    internal static unsafe void DisposeQcBuffer(std.QcBuffer* self)
    {
        ckd(self);
    }

    internal static unsafe std.rd* CopyIteratorRd(std.qe* self, std.rd* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DeallocateNodeKt(std.ki* self, std.kt* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 152UL);
    }

    internal static unsafe std.RobustOriginalIterator* CopyRobustOriginalIterator(std.RobustOriginalBuffer* self, std.RobustOriginalIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DeallocateNodeKw(std.km* self, std.kw* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 72UL);
    }

    internal static unsafe void DeallocateNodeKz(std.ko* self, std.kz* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 64UL);
    }

    internal static unsafe void DeallocateNewNodeKz(std.jy* self, std.kz* _Newnode)
    {
        DeallocateBlock(_Newnode, 1UL, 64UL);
    }

    internal static unsafe void MoveRangeQq(std.pr* self, boost.geometry.qq* _First, boost.geometry.qq* _Last, boost.geometry.qq* _Dest)
    {
        cxe(_First, _Last, _Dest, (std.qz*)self, default, default);
    }

    internal static unsafe void DisposeSv(boost.geometry.detail.overlay.sort_by_side.sv* self)
    {
        blr((std.mo*)self);
    }

    /// <summary>
    /// Advances the stored address by 16 bytes, one element, then calls cst with true on the same
    /// object and returns it under the other type.
    /// </summary>
    internal static unsafe boost.geometry.sx* MoveForwardAndNotify(boost.iterators.detail.sw* self)
    {
        *(long*)self = *(long*)self + 16L;
        cst((boost.geometry.sx*)self, true);
        return (boost.geometry.sx*)self;
    }

    internal static unsafe void DeallocateQc(std.sz* self, std.qc* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    internal static unsafe std.qc* ConstructIteratorQc(std.qc* self, boost.geometry.detail.overlay.qd* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void MoveRangeBufferTurnInfo(std.BufferTurnInfoBuffer* self, boost.geometry.detail.buffer.buffer_turn_info* _First, boost.geometry.detail.buffer.buffer_turn_info* _Last, boost.geometry.detail.buffer.buffer_turn_info* _Dest)
    {
        cxg(_First, _Last, _Dest, (std.BufferTurnInfoAllocator*)self, default, default);
    }

    internal static unsafe void DisposeTb(std.tb* self)
    {
        cmb(self);
    }

    internal static unsafe void DeallocateRankWithRings(std.RankWithRingsAllocator* self, boost.geometry.detail.overlay.sort_by_side.rank_with_rings* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 24UL);
    }

    internal static unsafe boost.geometry.model.robust_point* UnfancyRobustPoint(boost.geometry.model.robust_point* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Appends the two perpendicular end points to range_out, normally left then right. The
    /// penultimate and ultimate points are not appended. distance holds a double in its first
    /// field, and both side distances take its magnitude, so -2.5 gives 2.5 on each side.
    /// </summary>
    internal static unsafe void AddFlatEndPoints(boost.geometry.strategy.buffer.end_flat* self, boost.geometry.model.d2.point_xy* penultimate_point, boost.geometry.model.d2.point_xy* perp_left_point, boost.geometry.model.d2.point_xy* ultimate_point, boost.geometry.model.d2.point_xy* perp_right_point, boost.geometry.strategy.buffer.buffer_side_selector side, boost.geometry.strategy.buffer.distance_symmetric* distance, std.PointXyBuffer* range_out)
    {
        double distanceValue = *(double*)distance;
        double leftDistance = distanceValue < 0d ? Math.Abs(distanceValue) : distanceValue;
        double rightDistance = distanceValue < 0d ? Math.Abs(distanceValue) : distanceValue;
        bool reversed;
        // reversed swaps the output to right then left. It needs the opposite side's distance to
        // be negative and larger in magnitude than this side's.
        if (side == boost.geometry.strategy.buffer.buffer_side_selector.buffer_side_left)
        {
            reversed = rightDistance < 0d && -rightDistance > leftDistance;
        }
        else
        {
            reversed = side == boost.geometry.strategy.buffer.buffer_side_selector.buffer_side_right && leftDistance < 0d && -leftDistance > rightDistance;
        }

        if (reversed)
        {
            PushBackPointXy(range_out, perp_right_point);
            PushBackPointXy(range_out, perp_left_point);
        }
        else
        {
            PushBackPointXy(range_out, perp_left_point);
            PushBackPointXy(range_out, perp_right_point);
        }
    }

    internal static unsafe void SimplifyGeometry(boost.geometry.model.gw* geometry)
    {
        cty(geometry);
    }

    /// <summary>
    /// Checks three points against one polygon, chosen by the first 8-byte field of seg_id: 0
    /// selects geometry1, 1 selects geometry2, and any other value returns false at once. Point i
    /// goes to cys with index i, and the chain stops at the first false.
    /// </summary>
    internal static unsafe bool AreAllPointsInside(boost.geometry.model.polygon* geometry1, boost.geometry.model.polygon* geometry2, boost.geometry.segment_identifier* seg_id, boost.geometry.model.d2.point_xy* point1, boost.geometry.model.d2.point_xy* point2, boost.geometry.model.d2.point_xy* point3)
    {
        long sourceIndex = *(long*)seg_id;
        if (sourceIndex != 0L && sourceIndex != 1L)
        {
            return false;
        }
        if (!(sourceIndex == 0L ? cys(geometry1, seg_id, 0, point1) : cys(geometry2, seg_id, 0, point1)))
        {
            return false;
        }

        // The source field is read again before each point instead of reusing the first value, so
        // each check follows whatever seg_id holds at that moment.
        sourceIndex = *(long*)seg_id;
        if (sourceIndex != 0L && sourceIndex != 1L)
        {
            return false;
        }
        if (!(sourceIndex == 0L ? cys(geometry1, seg_id, 1, point2) : cys(geometry2, seg_id, 1, point2)))
        {
            return false;
        }

        sourceIndex = *(long*)seg_id;
        if (sourceIndex != 0L && sourceIndex != 1L)
        {
            return false;
        }
        return sourceIndex == 0L ? cys(geometry1, seg_id, 2, point3) : cys(geometry2, seg_id, 2, point3);
    }

    /// <summary>
    /// True when last_point is collinear with the segment (PointSideDouble gives 0) and does not
    /// lie beyond segment_b in the segment's direction. With a=(0,0) and b=(5,0): (5,0) returns
    /// true at once; (3,0) gives signs (-1,0) against (1,0) and returns true; (8,0) gives (1,0)
    /// twice and returns false. Any off-line point returns false.
    /// </summary>
    internal static unsafe bool IsLastPointOnSegment(boost.geometry.model.d2.point_xy* last_point, boost.geometry.model.d2.point_xy* segment_a, boost.geometry.model.d2.point_xy* segment_b)
    {
        if (PointSideDouble(last_point, segment_a, segment_b) == 0)
        {
            int lastSideX = ComparePointsXDouble(last_point, segment_b);
            int lastSideY = ComparePointsYDouble(last_point, segment_b);
            if (lastSideX == 0 && lastSideY == 0)
            {
                return true;
            }

            int segmentSideX = ComparePointsXDouble(segment_b, segment_a);
            int segmentSideY = ComparePointsYDouble(segment_b, segment_a);
            return !(lastSideX == segmentSideX && lastSideY == segmentSideY);
        }

        return false;
    }

    /// <summary>
    /// Integer-coordinate counterpart of IsLastPointOnSegment, using PointSideInt, ComparePointsX and
    /// ComparePointsY in place of PointSideDouble, ComparePointsXDouble and ComparePointsYDouble.
    /// </summary>
    internal static unsafe bool IsLastPointOnSegmentInt(boost.geometry.model.robust_point* last_point, boost.geometry.model.robust_point* segment_a, boost.geometry.model.robust_point* segment_b)
    {
        if (PointSideInt(last_point, segment_a, segment_b) == 0)
        {
            int lastSideX = ComparePointsX(last_point, segment_b);
            int lastSideY = ComparePointsY(last_point, segment_b);
            if (lastSideX == 0 && lastSideY == 0)
            {
                return true;
            }

            int segmentSideX = ComparePointsX(segment_b, segment_a);
            int segmentSideY = ComparePointsY(segment_b, segment_a);
            return !(lastSideX == segmentSideX && lastSideY == segmentSideY);
        }

        return false;
    }

    internal static unsafe void ComputeBufferIntersection(boost.geometry.model.d2.point_xy* pi, boost.geometry.model.d2.point_xy* qi, boost.geometry.detail.buffer.buffer_turn_info tp, std.dg* @out, boost.geometry.detail.overlay.sk* intersection_info)
    {
    }

    internal static unsafe bool IsRelateMatrixContained(boost.geometry.detail.relate.matrix* matrix)
    {
        return *(sbyte*)matrix == 70 && cwf(matrix);
    }

    internal static unsafe boost.geometry.qq* UnfancyQq(boost.geometry.qq* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyQq(std.qz* allocator, boost.geometry.qq* _Ptr)
    {
    }

    internal static unsafe boost.geometry.detail.buffer.buffer_turn_info* UnfancyBufferTurnInfo(boost.geometry.detail.buffer.buffer_turn_info* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyBufferTurnInfo(std.BufferTurnInfoAllocator* allocator, boost.geometry.detail.buffer.buffer_turn_info* _Ptr)
    {
    }

    internal static unsafe void DestroyRangeQc(std.qc* _First, std.qc* _Last, std.sz* _Al)
    {
    }

    internal static unsafe void DestroyRobustPoint(std.RobustPointAllocator* allocator, boost.geometry.model.robust_point* _Ptr)
    {
    }

    internal static unsafe void DisposeTm(boost.geometry.detail.overlay.sort_by_side.tm* self)
    {
        blr((std.mo*)self);
    }

    internal static unsafe void DisposeEhBuffer(std.EhBuffer* self)
    {
        css(self);
    }

    internal static unsafe void DisposeBufferTurnInfo(boost.geometry.detail.buffer.buffer_turn_info* value)
    {
    }

    internal static unsafe std.rt* CopyIteratorRt(std.re* self, std.rt* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe std.dd* CopyIteratorDd(std.re* self, std.dd* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DeallocateNodeNn(std.np* self, std.nn* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 96UL);
    }

    internal static unsafe void DeallocateNodeLb(std.kq* self, std.lb* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 32UL);
    }

    internal static unsafe void DeallocateNodeKb(std.kd* self, std.kb* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 80UL);
    }

    internal static unsafe void DeallocateNodeGo(std.gj* self, std.go* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 40UL);
    }

    internal static unsafe void MoveRangeQc(std.QcBuffer* self, std.qc* _First, std.qc* _Last, std.qc* _Dest)
    {
        dee(_First, _Last, _Dest, (std.sz*)self, default, default);
    }

    internal static unsafe std.ru* ConstructIteratorRu(std.ru* self, std.PieceIterator* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.rv* ConstructIteratorRv(std.rv* self, std.BufferTurnInfoIterator* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.rw* ConstructIteratorRw(std.rw* self, std.cq* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void MoveRangeHy(std.hm* self, boost.geometry.hy* _First, boost.geometry.hy* _Last, boost.geometry.hy* _Dest)
    {
        def(_First, _Last, _Dest, (std.ih*)self, default, default);
    }

    internal static unsafe void DeallocateEh(std.tw* self, std.eh* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    /// <summary>
    /// Double form of WithinCount with the same branches on the first coordinate. A NaN coordinate
    /// makes every comparison false, so the result is -1 under *eq1, 1 under *eq2 and 0 otherwise.
    /// </summary>
    internal static unsafe int WithinCountDouble(boost.geometry.model.d2.point_xy* point, boost.geometry.model.d2.point_xy* seg1, boost.geometry.model.d2.point_xy* seg2, boost.geometry.strategy.within.na.counter* state, bool* eq1, bool* eq2)
    {
        if (cya(point, seg1, seg2, state, eq1, eq2))
        {
            return 0;
        }

        double pointX = *(double*)point;
        double seg1X = *(double*)seg1;
        double seg2X = *(double*)seg2;
        if (*eq1)
        {
            return seg2X > pointX ? 1 : -1;
        }

        if (*eq2)
        {
            return seg1X > pointX ? -1 : 1;
        }

        if (seg1X < pointX && seg2X > pointX)
        {
            return 2;
        }

        if (seg2X < pointX && seg1X > pointX)
        {
            return -2;
        }

        return 0;
    }

    /// <summary>
    /// Sign of the difference of the first 8-byte coordinates, found by comparison rather than
    /// subtraction so it cannot overflow. For example, long.MinValue against 1 gives -1.
    /// </summary>
    internal static unsafe int ComparePointsX(boost.geometry.model.robust_point* point1, boost.geometry.model.robust_point* point2)
    {
        long x1 = *(long*)point1;
        long x2 = *(long*)point2;
        if (x1 == x2)
        {
            return 0;
        }
        return x1 > x2 ? 1 : -1;
    }

    internal static unsafe bool IsRelateMatrixWithin(boost.geometry.detail.relate.matrix* matrix)
    {
        return *(sbyte*)matrix == 70 && ddc(matrix);
    }

    /// <summary>
    /// Fills two cross products: d from direction vectors a and b, and da from direction b and the
    /// offset (wx, wy). With a=(1,0), b=(0,1) and w=(2,3), d = 1*1 - 0*0 = 1 and da = 0*3 - 1*2 =
    /// -2.
    /// </summary>
    internal static unsafe void ComputeDeterminants(long* dx_a, long* dy_a, long* dx_b, long* dy_b, long* wx, long* wy, long* d, long* da)
    {
        *d = *dy_b * *dx_a - *dy_a * *dx_b;
        *da = *dx_b * *wy - *dy_b * *wx;
    }

    /// <summary>
    /// Picks one of three helpers. When a is a single point, dds gets segment a, its x and both x
    /// values of b, with flag true. When only b is a point the roles swap and the flag is false.
    /// Otherwise ddt receives both segments and all four x values. a_is_point is tested first, so
    /// two degenerate segments take the a branch.
    /// </summary>
    internal static unsafe boost.tuples.tk* ComputeIntersectionInt(boost.tuples.tk* c, boost.geometry.model.segment* a, boost.geometry.model.segment* b,
        boost.geometry.model.robust_point* robust_a1, boost.geometry.model.robust_point* robust_a2, boost.geometry.model.robust_point* robust_b1, boost.geometry.model.robust_point* robust_b2, bool a_is_point, bool b_is_point)
    {
        if (a_is_point)
        {
            dds(c, a, *(long*)robust_a1, *(long*)robust_b1, *(long*)robust_b2, true);
            return c;
        }

        if (b_is_point)
        {
            dds(c, b, *(long*)robust_b1, *(long*)robust_a1, *(long*)robust_a2, false);
            return c;
        }

        ddt(c, a, b, *(long*)robust_a1, *(long*)robust_a2, *(long*)robust_b1, *(long*)robust_b2);
        return c;
    }

    internal static unsafe std.bm* CopyRangeBm(std.bm* self, std.bm _First, std.bm _Last, std.bm _Dest)
    {
        dea(self, _First, _Last, _Dest);
        return self;
    }

    internal static unsafe std.qc* UnfancyQc(std.qc* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyQc(std.sz* allocator, std.qc* _Ptr)
    {
    }

    internal static unsafe boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* CopyRangeRobustTurn(std.RobustTurnBuffer* self, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _First, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Last, boost.geometry.detail.buffer.buffered_piece_collection.robust_turn* _Dest)
    {
        return dik(_First, _Last, _Dest, (std.RobustTurnAllocator*)self, default, default);
    }

    internal static unsafe boost.geometry.kj* CopyRangeKj(std.jf* self, boost.geometry.kj* _First, boost.geometry.kj* _Last, boost.geometry.kj* _Dest)
    {
        return dil(_First, _Last, _Dest, (std.ku*)self, default, default);
    }

    internal static unsafe boost.geometry.detail.overlay.sort_by_side.rank_with_rings* UnfancyRankWithRings(boost.geometry.detail.overlay.sort_by_side.rank_with_rings* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyRangeEh(std.eh* _First, std.eh* _Last, std.tw* _Al)
    {
    }

    internal static unsafe void AssignRangePointXy(std.PointXyBuffer* self, boost.geometry.model.d2.point_xy* _First, boost.geometry.model.d2.point_xy* _Last)
    {
        deg(self, _First, _Last, default);
    }

    internal static unsafe void DisposeUc(std.uc* self)
    {
    }

    internal static unsafe void DisposeUd(std.ud* self)
    {
    }

    internal static unsafe void DeallocateNodeOj(std.nz* self, std.oj* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 48UL);
    }

    internal static unsafe void DeallocateNewNodeOjAlt(std.ni* self, std.oj* _Newnode)
    {
        DeallocateBlock(_Newnode, 1UL, 48UL);
    }

    internal static unsafe void DeallocateNodeOg(std.nr* self, std.og* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 64UL);
    }

    internal static unsafe void DeallocateNewNodeOg(std.mx* self, std.og* _Newnode)
    {
        DeallocateBlock(_Newnode, 1UL, 64UL);
    }

    internal static unsafe std.ea* CopyIteratorEa(std.jf* self, std.ea* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DeallocateNodeIv(std.ie* self, std.iv* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 72UL);
    }

    internal static unsafe void MoveRangeEh(std.EhBuffer* self, std.eh* _First, std.eh* _Last, std.eh* _Dest)
    {
        din(_First, _Last, _Dest, (std.tw*)self, default, default);
    }

    internal static unsafe void TraverseQr(boost.geometry.detail.overlay.qr* self, long* to_vertex_index, boost.geometry.detail.overlay.eo* start_turn, boost.geometry.detail.overlay.turn_operation* start_op, int start_op_index)
    {
    }

    internal static unsafe std.sr* ConstructIteratorSr(std.sr* self, std.RobustOriginalIterator* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void DisposeUi(std.ui* self)
    {
    }

    internal static unsafe void FreeAndClearUh(std.uh* self)
    {
        DeallocateBlock((void*)*(long*)self, 1UL, 16UL);
        *(long*)self = 0L;
    }

    /// <summary>
    /// Takes magnitudes before delegating to GreatestCommonDivisorUnsigned, so signs never reach
    /// it; for example, -12 and 18 arrive as 12 and 18.
    /// </summary>
    internal static unsafe long GreatestCommonDivisor(long* first, long* second)
    {
        long secondValue = *second;
        long firstValue = *first;
        long absFirst = firstValue < 0L ? -firstValue : firstValue;
        long absSecond = secondValue < 0L ? -secondValue : secondValue;
        return (long)GreatestCommonDivisorUnsigned((ulong)absFirst, (ulong)absSecond);
    }

    /// <summary>
    /// IsRelateMatrixFalse through IsRelateMatrixFalse5 return false for any matrix without reading
    /// it, and SegmentsMatch likewise returns false for any input.
    /// </summary>
    internal static unsafe bool IsRelateMatrixFalse(boost.geometry.detail.relate.matrix* matrix)
    {
        return false;
    }

    internal static unsafe bool IsRelateMatrixFalse2(boost.geometry.detail.relate.matrix* matrix)
    {
        return false;
    }

    internal static unsafe bool IsRelateMatrixFalse3(boost.geometry.detail.relate.matrix* matrix)
    {
        return false;
    }

    internal static unsafe bool SegmentsMatch(boost.geometry.segment_identifier* ext_seg_0, boost.geometry.segment_identifier* ext_seg_1, boost.geometry.segment_identifier* int_seg_0, boost.geometry.segment_identifier* other_seg_1)
    {
        return false;
    }

    /// <summary>
    /// Multi-polygon form of AreAllPointsInsideBuffer: dhk checks points 0, 1 and 2 in turn, and
    /// the chain stops at the first false.
    /// </summary>
    internal static unsafe bool AreAllPointsInsideMultiPolygon(boost.geometry.model.multi_polygon* geometry1, boost.geometry.model.multi_polygon* geometry2, boost.geometry.segment_identifier* seg_id,
        boost.geometry.model.d2.point_xy* point1, boost.geometry.model.d2.point_xy* point2, boost.geometry.model.d2.point_xy* point3)
    {
        return dhk(geometry1, geometry2, seg_id, 0, point1) && dhk(geometry1, geometry2, seg_id, 1, point2) && dhk(geometry1, geometry2, seg_id, 2, point3);
    }

    /// <summary>
    /// Squares the difference of the first 8-byte coordinate only. Both values become doubles
    /// before subtracting, so the difference cannot overflow long; for example, 7 and 3 give 16.
    /// </summary>
    internal static unsafe double SquaredDistanceInt(boost.geometry.model.robust_point* p1, boost.geometry.model.robust_point* p2)
    {
        double delta = (double)(*(long*)p1) - (double)(*(long*)p2);
        return delta * delta;
    }

    /// <summary>
    /// Mixed form: p1's first field is a long and p2's is a double. The long is converted
    /// implicitly, so 7 against 2.5 gives 20.25.
    /// </summary>
    internal static unsafe double SquaredDistanceToPoint(boost.geometry.model.robust_point* p1, boost.geometry.model.point* p2)
    {
        double delta = *(long*)p1 - *(double*)p2;
        return delta * delta;
    }

    internal static unsafe std.eh* UnfancyEh(std.eh* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyEh(std.tw* allocator, std.eh* _Ptr)
    {
    }

    internal static unsafe void DisposeUl(std.ul* self)
    {
    }

    internal static unsafe std.eh* CopyIteratorEh(std.rs* self, std.eh* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe void DeallocateNodeQs(std.qu* self, std.qs* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 80UL);
    }

    internal static unsafe void DeallocateNodeOe(std.nj* self, std.oe* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 104UL);
    }

    internal static unsafe void DeallocateNewNodeOe(std.ms* self, std.oe* _Newnode)
    {
        DeallocateBlock(_Newnode, 1UL, 104UL);
    }

    internal static unsafe void InitializeEk(std.ek* self, std._Nil nil)
    {
    }

    internal static unsafe std.eh* ConstructIteratorEh(std.eh* self, boost.geometry.ry* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void MoveRangeRy(std.rs* self, boost.geometry.ry* _First, boost.geometry.ry* _Last, boost.geometry.ry* _Dest)
    {
        dmn(_First, _Last, _Dest, (std.rz*)self, default, default);
    }

    /// <summary>
    /// Multiplies the first coordinate of point_dst in place by the double stored first in self; a
    /// factor of 0.5 turns 8.0 into 4.0.
    /// </summary>
    internal static unsafe void ScalePoint(boost.geometry.detail.dv* self, boost.geometry.model.point* point_dst)
    {
        *(double*)point_dst = *(double*)point_dst * *(double*)self;
    }

    /// <summary>
    /// Places a value relative to the interval from *cb1 to *cb2 on one axis: 1 at the start, 3 at
    /// the end, 0 before the start, 2 strictly between and 4 past the end. With start 2 and end 8,
    /// 5 gives 2, 10 gives 4 and 1 gives 0. With start 8 and end 2, 9 gives 0 and 1 gives 4. When
    /// start equals end, the start test wins and returns 1.
    /// </summary>
    internal static unsafe int ClassifyPointOnLine(long* ca1, long* cb1, long* cb2)
    {
        long pointValue = *ca1;
        long start = *cb1;
        if (pointValue == start)
        {
            return 1;
        }

        long end = *cb2;
        if (pointValue == end)
        {
            return 3;
        }

        if (start < end)
        {
            if (pointValue < start)
            {
                return 0;
            }
            return pointValue <= end ? 2 : 4;
        }

        if (pointValue > start)
        {
            return 0;
        }
        return pointValue >= end ? 2 : 4;
    }

    internal static unsafe boost.geometry.ry* UnfancyRy(boost.geometry.ry* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyRy(std.rz* allocator, boost.geometry.ry* _Ptr)
    {
    }

    /// <summary>
    /// Two-point form of AreAllPointsInside, with the same source selection on seg_id and the same
    /// re-read before the second point.
    /// </summary>
    internal static unsafe bool AreAllPointsInside(boost.geometry.model.polygon* geometry1, boost.geometry.model.polygon* geometry2, boost.geometry.segment_identifier* seg_id,
        boost.geometry.model.d2.point_xy* point1, boost.geometry.model.d2.point_xy* point2)
    {
        long sourceIndex = *(long*)seg_id;
        if (sourceIndex != 0L && sourceIndex != 1L)
        {
            return false;
        }
        if (!(sourceIndex == 0L ? cys(geometry1, seg_id, 0, point1) : cys(geometry2, seg_id, 0, point1)))
        {
            return false;
        }

        sourceIndex = *(long*)seg_id;
        if (sourceIndex != 0L && sourceIndex != 1L)
        {
            return false;
        }
        return sourceIndex == 0L ? cys(geometry1, seg_id, 1, point2) : cys(geometry2, seg_id, 1, point2);
    }

    internal static unsafe void TraverseSu(boost.geometry.detail.overlay.su* self, long* to_vertex_index, boost.geometry.detail.overlay.eo* start_turn, boost.geometry.detail.overlay.turn_operation* start_op, int start_op_index)
    {
    }

    internal static unsafe std.uf* ConstructIteratorUf(std.uf* self, std.qc* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe bool IsRelateMatrixFalse4(boost.geometry.detail.relate.matrix* matrix)
    {
        return false;
    }

    internal static unsafe bool IsRelateMatrixFalse5(boost.geometry.detail.relate.matrix* matrix)
    {
        return false;
    }

    internal static unsafe void ComputeOverlayIntersectionEo(boost.geometry.model.d2.point_xy* pi, boost.geometry.model.d2.point_xy* qi, boost.geometry.detail.overlay.eo tp, std.ej* @out, boost.geometry.detail.overlay.sk* intersection_info)
    {
    }

    /// <summary>
    /// Steps the stored address back by 16 bytes, the reverse of MoveForwardAndNotify, then passes
    /// possibly_skip on to dnc.
    /// </summary>
    internal static unsafe void MoveBackAndNotify(boost.geometry.uz* self, bool possibly_skip)
    {
        *(long*)self = *(long*)self - 16L;
        dnc(self, possibly_skip);
    }

    internal static unsafe void DisposeEo(boost.geometry.detail.overlay.eo* value)
    {
    }

    internal static unsafe void DisposeEm(boost.geometry.detail.overlay.em* value)
    {
    }

    internal static unsafe std.ur* ConstructIteratorUr(std.ur* self, std.eh* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void MoveRangeEm(std.nd* self, boost.geometry.detail.overlay.em* _First, boost.geometry.detail.overlay.em* _Last, boost.geometry.detail.overlay.em* _Dest)
    {
        dqi(_First, _Last, _Dest, (std.oi*)self, default, default);
    }

    internal static unsafe void ComputeOverlayIntersection(boost.geometry.model.d2.point_xy* pi, boost.geometry.model.d2.point_xy* qi, boost.geometry.detail.overlay.em tp, std.el* @out, boost.geometry.detail.overlay.ux* intersection_info)
    {
    }

    internal static unsafe boost.geometry.model.ring* GetSectionRing(boost.geometry.model.multi_polygon* geometry, boost.geometry.hy* section)
    {
        return dpa(geometry, section);
    }

    /// <summary>
    /// Double counterpart of ComputeDeterminants with the same formulas; for a=(1,0), b=(0,1) and
    /// w=(2,3) it also yields d = 1 and da = -2.
    /// </summary>
    internal static unsafe void ComputeDeterminantsDouble(double* dx_a, double* dy_a, double* dx_b, double* dy_b, double* wx, double* wy, double* d, double* da)
    {
        *d = *dy_b * *dx_a - *dy_a * *dx_b;
        *da = *dx_b * *wy - *dy_b * *wx;
    }

    /// <summary>
    /// Double counterpart of ComputeIntersectionInt. dqb handles a degenerate a or b with the same
    /// flag convention, and dqc handles the general case.
    /// </summary>
    internal static unsafe boost.tuples.vc* ComputeIntersectionDouble(boost.tuples.vc* c, boost.geometry.model.segment* a, boost.geometry.model.segment* b, boost.geometry.model.d2.point_xy* robust_a1, boost.geometry.model.d2.point_xy* robust_a2, boost.geometry.model.d2.point_xy* robust_b1, boost.geometry.model.d2.point_xy* robust_b2, bool a_is_point, bool b_is_point)
    {
        if (a_is_point)
        {
            dqb(c, a, *(double*)robust_a1, *(double*)robust_b1, *(double*)robust_b2, true);
            return c;
        }

        if (b_is_point)
        {
            dqb(c, b, *(double*)robust_b1, *(double*)robust_a1, *(double*)robust_a2, false);
            return c;
        }

        dqc(c, a, b, *(double*)robust_a1, *(double*)robust_a2, *(double*)robust_b1, *(double*)robust_b2);
        return c;
    }

    internal static unsafe void DisposeEaBuffer(std.EaBuffer* self)
    {
        dpj(self);
    }

    internal static unsafe void ReleaseEm(boost.geometry.detail.overlay.em* value)
    {
    }

    internal static unsafe void DisposeVk(std.vk* self)
    {
        dpk(self);
    }

    internal static unsafe void DeallocateNodeGg(std.gi* self, std.gg* _Pnode)
    {
        DeallocateBlock(_Pnode, 1UL, 64UL);
    }

    internal static unsafe void DeallocateEa(std.vm* self, std.ea* _Ptr, ulong _Count)
    {
        DeallocateBlock(_Ptr, _Count, 8UL);
    }

    /// <summary>
    /// Returns how many 16-byte elements rhs lies after lhs. Subtraction binds tighter than
    /// &gt;&gt;, so the byte difference is shifted. For example, lhs at 0x100 and rhs at 0x140 give
    /// -64 &gt;&gt; 4 = -4, which is negated to 4.
    /// </summary>
    internal static unsafe long IteratorDistance(boost.iterators.sc* lhs, boost.iterators.sc* rhs)
    {
        return -(*(long*)lhs - *(long*)rhs >> 4);
    }

    internal static unsafe void DestroyRangeEa(std.ea* _First, std.ea* _Last, std.vm* _Al)
    {
    }

    internal static unsafe void DestroyRangeVj(boost.geometry.strategy.simplify.detail.vj* _First, boost.geometry.strategy.simplify.detail.vj* _Last, std.vl* _Al)
    {
    }

    internal static unsafe void MoveRangeEa(std.EaBuffer* self, std.ea* _First, std.ea* _Last, std.ea* _Dest)
    {
        dsh(_First, _Last, _Dest, (std.vm*)self, default, default);
    }

    /// <summary>
    /// Squares the difference of the first double coordinate only; 3.5 and 1.0 give 6.25.
    /// SquaredDistanceDoubleToPoint does the same with a model point as the second argument.
    /// </summary>
    internal static unsafe double SquaredDistanceDouble(boost.geometry.model.d2.point_xy* p1, boost.geometry.model.d2.point_xy* p2)
    {
        double delta = *(double*)p1 - *(double*)p2;
        return delta * delta;
    }

    internal static unsafe double SquaredDistanceDoubleToPoint(boost.geometry.model.d2.point_xy* p1, boost.geometry.model.point* p2)
    {
        double delta = *(double*)p1 - *(double*)p2;
        return delta * delta;
    }

    internal static unsafe std.ea* UnfancyEa(std.ea* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyEa(std.vm* allocator, std.ea* _Ptr)
    {
    }

    internal static unsafe std.vi* ConstructIteratorVi(std.vi* self, boost.geometry.strategy.simplify.detail.vj* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void ComputeOverlayIntersectionEx(boost.geometry.model.d2.point_xy* pi, boost.geometry.model.d2.point_xy* qi, boost.geometry.detail.overlay.ex tp, std.ew* @out, boost.geometry.detail.overlay.sk* intersection_info)
    {
    }

    internal static unsafe void DisposeEx(boost.geometry.detail.overlay.ex* value)
    {
    }

    internal static unsafe std.vo* ConstructIteratorVo(std.vo* self, std.ea* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe boost.geometry.model.ring* GetSectionRingKj(boost.geometry.model.multi_polygon* geometry, boost.geometry.kj* section)
    {
        return dtv(geometry, section);
    }

    /// <summary>
    /// Wraps the native address as a Ruby Integer with rb_ll2inum and calls invokeMethodId on
    /// invokeReceiver with it as the single argument. Both fields must hold a valid object and ID
    /// before this runs, and Ruby's return value is discarded.
    /// </summary>
    internal static unsafe void InvokeRubyMethod(void* ptr)
    {
        ulong address = rb_ll2inum((long)ptr);
        rb_funcall(invokeReceiver, invokeMethodId, 1, address);
    }

    internal static unsafe void DisposeSodMain(SODMain* sodMain)
    {
        // Null is accepted and ignored; otherwise ReleaseWindowAccess runs before the 16-byte block
        // is released.
        if (sodMain != null)
        {
            ReleaseWindowAccess(sodMain);
            delete(sodMain, 16UL);
        }
    }

    /// <summary>
    /// Shuts the window thread down and frees the GCHandle at offset 8 of self.
    /// </summary>
    internal static unsafe void ReleaseWindowAccess(SODMain* self)
    {
        ManagedHandle* access = (ManagedHandle*)((byte*)self + 8);
        // Shutdown runs while the handle is still valid; the null-conditional skips it when no
        // access object was ever stored.
        GetAccessFromHandle(access)?.Shutdown();
        // After Free the slot is zeroed, so a second release throws InvalidOperationException when
        // converting the zero slot rather than touching a freed handle. Release once per
        // InitializeSodMain.
        GCHandle.FromIntPtr(new IntPtr(*(long*)access)).Free();
        *(long*)access = 0L;
    }

    /// <summary>
    /// Throws a ModuleLoadExceptionHandlerException that carries both the original load failure and
    /// the exception raised while cleaning up after it; it never returns normally.
    /// </summary>
    internal static void ThrowNestedInitException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoader.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Both overloads always throw ModuleLoadException; the second keeps the cause as
    /// InnerException.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoader.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoader.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to ModuleUninitializer; RegisterUnloadEvents uses it to hook OnDomainUnload.
    /// </summary>
    internal static void RegisterUninitializer(EventHandler handler)
    {
        ModuleLoader.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return:MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepCookieAlive(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when dwb returns true while arb is false, or when dwc returns true while ari is false
    /// and native startup is still uninitialized. &amp;&amp; binds tighter than ||, so the
    /// startup-state test belongs only to the second clause.
    /// </summary>
    [SecuritySafeCritical]
    [return:MarshalAs(UnmanagedType.U1)]
    internal static bool IsShutdownPending()
    {
        return dwb() && !arb || dwc() && !ari && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    [return:MarshalAs(UnmanagedType.U1)]
    internal static bool IsLoaderReady()
    {
        return loaderReady;
    }

    /// <summary>
    /// Sets the error text before doing the work, so any failure report that reads the handle
    /// afterwards names this stage.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(ModuleLoader.LanguageSupport* self)
    {
        SetErrorMessage((MessageHandle*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomainCore();
    }

    /// <summary>
    /// Same stage-message pattern as InitializeDefaultAppDomain, then hooks OnDomainUnload through
    /// RegisterUninitializer.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void RegisterUnloadEvents(ModuleLoader.LanguageSupport* self)
    {
        SetErrorMessage((MessageHandle*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(OnDomainUnload);
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks and clears arb. _cexit runs only if this module started the native
    /// runtime, after which the startup state and flag are reset so a later start begins fresh. ari
    /// is cleared last, and 0 is returned in every case.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int CleanupAtExit(void* cookie)
    {
        _exit_callback();
        arb = false;
        if (startedNativeRuntime)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            startedNativeRuntime = false;
        }

        ari = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void OnDomainUnload(object sender, EventArgs e)
    {
        // Runs at most once: ard must be nonzero, and Interlocked.Exchange lets through only the
        // first caller that finds unloadStarted at 0.
        if (ard != 0 && Interlocked.Exchange(ref unloadStarted, 1) == 0)
        {
            // The count drops before the callbacks run, and UninitializeNative is reached only
            // when it hits zero. With two references outstanding, this leaves 1 and skips native
            // teardown.
            bool lastReference = Interlocked.Decrement(ref moduleReferenceCount) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                UninitializeNative();
            }
        }
    }

    /// <summary>
    /// Gives back the reference LoadModuleSafely took after a failed load, running the same
    /// callback and last-reference teardown as OnDomainUnload. Any exception during this cleanup is
    /// rethrown by ThrowNestedInitException, wrapped together with the original failure.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void HandleUnloadFailure(ModuleLoader.LanguageSupport* self, Exception innerException)
    {
        try
        {
            bool lastReference = Interlocked.Decrement(ref moduleReferenceCount) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                UninitializeNative();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedInitException(innerException, ex);
        }
        catch
        {
            ThrowNestedInitException(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the GCHandle slot that SetErrorMessage and GetErrorMessage use. It must run before
    /// either of them, and DestroyLanguageSupport frees it.
    /// </summary>
    [SecurityCritical]
    internal static unsafe ModuleLoader.LanguageSupport* CreateLanguageSupport(ModuleLoader.LanguageSupport* self)
    {
        AllocMessageHandle((MessageHandle*)self);
        return self;
    }

    [SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(ModuleLoader.LanguageSupport* self)
    {
        FreeMessageHandle((MessageHandle*)self);
    }

    /// <summary>
    /// Takes one module reference, then runs LoadModule. On any failure the reference is given back
    /// through HandleUnloadFailure, and a ModuleLoadException is thrown with the stage text last
    /// stored in self's handle and the original failure as inner exception (null for the bare
    /// catch).
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void LoadModuleSafely(ModuleLoader.LanguageSupport* self)
    {
        bool referenceTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetErrorMessage((MessageHandle*)self, "The C++ module failed to load.\n");
            // The increment sits in the finally block of a constrained region, so a thread abort
            // cannot land between raising the count and setting referenceTaken. The handlers below
            // rely on that flag to decide whether the count must be undone.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref moduleReferenceCount);
                referenceTaken = true;
            }

            // Any exception from LoadModule reaches the handlers below with the error text set above.
            LoadModule(self);
        }
        catch (Exception ex)
        {
            // If a later stage replaced the text with SetErrorMessage, that later text, not the
            // generic one set above, is what ThrowModuleLoadException reports.
            if (referenceTaken)
            {
                HandleUnloadFailure(self, ex);
            }
            ThrowModuleLoadException(GetErrorMessage((MessageHandle*)self), ex);
        }
        catch
        {
            if (referenceTaken)
            {
                HandleUnloadFailure(self, null);
            }
            ThrowModuleLoadException(GetErrorMessage((MessageHandle*)self), null);
        }
    }

    /// <summary>
    /// Returns the handle's target as a string; before any SetErrorMessage call the target is null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetErrorMessage(MessageHandle* self)
    {
        IntPtr nativeHandle = new IntPtr(*(long*)self);
        GCHandle gcHandle = (GCHandle)nativeHandle;
        return (string)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe MessageHandle* SetErrorMessage(MessageHandle* self, string t)
    {
        IntPtr nativeHandle = new IntPtr(*(long*)self);
        GCHandle gcHandle = (GCHandle)nativeHandle;
        gcHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so a later Get or Set on it throws
    /// InvalidOperationException instead of using a freed handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeMessageHandle(MessageHandle* self)
    {
        IntPtr nativeHandle = new IntPtr(*(long*)self);
        GCHandle gcHandle = (GCHandle)nativeHandle;
        gcHandle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe MessageHandle* AllocMessageHandle(MessageHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = (long)value.ToPointer();
        return self;
    }

    /// <summary>
    /// When storedValueHandle is nonzero, returns the GCHandle itself boxed as a ValueType, not its
    /// target; otherwise returns null.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ValueType GetStoredValue()
    {
        if (storedValueHandle != 0L)
        {
            IntPtr value = new IntPtr(storedValueHandle);
            return (ValueType)GCHandle.FromIntPtr(value);
        }
        return null;
    }

    /// <summary>
    /// Zeroes the field first, so it starts at zero when AllocStoredValueHandle runs.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetStoredValue(object value)
    {
        storedValueHandle = 0L;
        AllocStoredValueHandle(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return:MarshalAs(UnmanagedType.U1)]
    internal static bool HasStoredValue()
    {
        return GetStoredObject() != null;
    }

    /// <summary>
    /// Creates the stored object on first entry and resets the depth, then counts each entry. Two
    /// calls leave startupScopeDepth at 2, and ExitStartupScope must run twice before
    /// FreeStoredValue is reached.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterStartupScope()
    {
        if (!HasStoredValue())
        {
            SetStoredValue(new object());
            startupScopeDepth = 0;
        }
        startupScopeDepth += 1;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitStartupScope()
    {
        // When the depth reaches zero, FreeStoredValue tears down what EnterStartupScope created.
        startupScopeDepth += -1;
        if (startupScopeDepth == 0)
        {
            FreeStoredValue();
        }
    }

    /// <summary>
    /// Enters a scope and reports whether a stored object exists afterwards; the scope is entered
    /// even when false is returned.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool TryEnterStartup()
    {
        EnterStartupScope();
        return HasStoredValue();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void LeaveStartupScope()
    {
        ExitStartupScope();
    }

    /// <summary>
    /// Sets up the module exit list: 256 bytes from AllocHGlobal hold 32 eight-byte entries. The
    /// begin pointer is stored encoded, and end starts equal to begin, meaning no callbacks yet.
    /// Returns 1 on success, or 0 when TryEnterStartup returns false, in which case nothing is
    /// allocated.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        if (TryEnterStartup())
        {
            IntPtr exitList = Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(exitList.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32UL;
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// App-domain variant of _initatexit_m that fills the fields declared at the top. Unlike
    /// _initatexit_m, it returns 1 even when TryEnterStartup fails and nothing is allocated.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (TryEnterStartup())
        {
            IntPtr exitList = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(exitList.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }

        return 1;
    }

    /// <summary>
    /// Handle of the module that defines ModuleLoader.ThisModule; ResolveMethodPointer resolves
    /// tokens against it.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ModuleLoader.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata method token: its low 32 bits are resolved in this
    /// module, and the method's native entry point is returned as a function pointer. A value that
    /// does not name a method in this module makes ResolveMethodHandle throw.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        RuntimeMethodHandle runtimeMethodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
