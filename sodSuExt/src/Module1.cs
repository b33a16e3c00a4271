/*
 * Declares the native entry points the module calls. These are Windows pointer encoding and string
 * conversion; C and C++ runtime support for allocation, exception objects and thread-safe static
 * initialisation; and the Ruby C API for classes, variables, strings, numbers and method calls.
 * Ruby values cross the boundary as 64-bit VALUE words, and names as NUL-terminated sbyte
 * pointers. Three wrapper methods read Ruby's global class objects through import slots, and a few
 * small methods at the end reset a sentinel or release nothing.
 */
[assembly: System.Reflection.AssemblyVersion("0.0.0.0")]

internal partial class Module1
{
    /// <summary>
    /// Reverses EncodePointer for the current process, so a pointer stored encoded, such as an
    /// exit-list begin pointer, must pass through here before use.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Encodes a pointer with a per-process secret. _initatexit_m stores the exit-list start this
    /// way, and the stored value cannot be dereferenced until DecodePointer restores it.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Enters the C++ runtime's terminate handling and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __std_terminate();

    [System.Runtime.InteropServices.DllImport("msvcp140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void dxm(sbyte* p0);

    /// <summary>
    /// Builds a Ruby Array from n values read from elts; elts must point to at least n consecutive
    /// VALUE words, and an empty array comes back when n is zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_ary_new_from_values(int n, ulong* elts);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* newArray(ulong p0);

    /// <summary>
    /// Looks up constant id (an ID from rb_intern, not a string) under module klass and raises a Ruby
    /// NameError when it is not defined.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_const_get(ulong klass, ulong id);

    /// <summary>
    /// Converts the VALUE at p0 to a String in place when needed and returns a pointer to its
    /// NUL-terminated bytes. Ruby raises ArgumentError if the string contains a NUL byte, and the
    /// pointer stays valid only while the String is alive and unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* rb_string_value_cstr(ulong* p0);

    /// <summary>
    /// Creates a new Ruby String by copying bytes up to the first NUL; ToRubyString relies on that
    /// copy to free its buffer at once.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_str_new_cstr(sbyte* p0);

    /// <summary>
    /// Returns the ID for a name, creating it on first use. The same name always yields the same
    /// ID, which is why InternRubyIds can cache results in static fields.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_intern(sbyte* p0);

    /// <summary>
    /// Variadic in C: each overload binds the same entry with a fixed count, so n must equal the
    /// number of VALUEs that follow it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n);

    /// <summary>
    /// The one-argument form: n must be 1, as get_distance_m and InvokeRubyMethod pass it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_funcall(ulong recv, ulong mid, int n, ulong arg);

    /// <summary>
    /// Makes a Ruby Integer from a long, as a Fixnum when it fits and a Bignum otherwise.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_int2inum(long p0);

    /// <summary>
    /// Boxes a double as a new Ruby Float; DoubleToLength starts from this value before calling mm.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_float_new(double p0);

    /// <summary>
    /// Converts a Numeric VALUE to a double; nil, true, false and Strings raise TypeError instead
    /// of converting.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double rb_num2dbl(ulong p0);

    /// <summary>
    /// Unlike rb_str_new_cstr, the length is given explicitly, so embedded NUL bytes are kept; len
    /// must not exceed the readable size of ptr.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_str_new(sbyte* ptr, int len);

    /// <summary>
    /// Marks the object as unprotected by write barriers in the generational collector, so the
    /// collector stops relying on barriers to track its references; UnprotectWriteBarrier wraps
    /// this call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void rb_gc_writebarrier_unprotect(ulong p0);

    /// <summary>
    /// Windows UTF-16 to multibyte conversion; with cbMultiByte set to zero it returns only the required
    /// buffer size and writes nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint CodePage, uint dwFlags, char* lpWideCharStr, int cchWideChar, sbyte* lpMultiByteStr, int cbMultiByte, sbyte* lpDefaultChar, int* lpUsedDefaultChar);

    /// <summary>
    /// Releases an array block; DisposeCharBuffer passes the address stored in the buffer's first
    /// field.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void deleteArray(void* p0);

    /// <summary>
    /// __CxxRegisterExceptionObject, __CxxUnregisterExceptionObject, __CxxDetectRethrow,
    /// __CxxQueryExceptionSize and __CxxExceptionFilter are C++ runtime routines for native
    /// exception objects handled across the managed boundary. A register call is paired with an
    /// unregister.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Raises a native C++ exception described by pThrowInfo; it does not return to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);

    /// <summary>
    /// Reports an invalid parameter through the C runtime and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Bound to the C runtime's malloc, so the block is uninitialised and a failed allocation
    /// yields null rather than an exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "malloc", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(ulong p0);

    [System.Runtime.InteropServices.DllImport("msvcp140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void dxp();

    /// <summary>
    /// Sized delete: size must equal the byte count the block was allocated with, as DisposeSodMain
    /// passes 16 for a 16-byte SODMain.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "free", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* block, ulong size);

    /// <summary>
    /// Sized array form of deleteArray; p1 must equal the byte size the array was allocated with.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void deleteArray(void* p0, ulong p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Releases what an exception data record owns; it is the counterpart of __std_exception_copy
    /// below, and each copied record needs one such call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Unlike memcpy, the source and destination ranges may overlap; count is a byte count, not an
    /// element count.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* dest, void* src, ulong count);

    /// <summary>
    /// Defines a class variable on class p0 by name; the name must carry its @@ prefix, or Ruby
    /// raises NameError.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rb_define_class_variable(ulong p0, sbyte* p1, ulong p2);

    /// <summary>
    /// Defines or reopens a top-level module by name and returns it. If the name is bound to
    /// something that is not a module, Ruby raises TypeError.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_define_module(sbyte* p0);

    /// <summary>
    /// Sets class variable id (an ID) on class klass; Ruby raises if the receiver is frozen.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void rb_cvar_set(ulong klass, ulong id, ulong val);

    /// <summary>
    /// Reads class variable p1, an ID, from class p0; Ruby raises NameError when it is not defined.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_cvar_get(ulong p0, ulong p1);

    /// <summary>
    /// Sets an instance variable by name and returns the value. The name is interned as given, so
    /// it needs its leading @ to be an ordinary instance variable.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_iv_set(ulong p0, sbyte* p1, ulong p2);

    /// <summary>
    /// Reads an instance variable by name; an unset variable yields nil rather than an error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_iv_get(ulong p0, sbyte* p1);

    /// <summary>
    /// Undefines method p1 on class p0, so calls to it raise NoMethodError even when an ancestor
    /// defines it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rb_undef_method(ulong p0, sbyte* p1);

    /// <summary>
    /// Defines or reopens class p1 inside p0 with superclass p2; reopening it with a different
    /// superclass raises TypeError.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_define_class_under(ulong p0, sbyte* p1, ulong p2);

    /// <summary>
    /// Memory obtained here goes back through the free declared below, not through delete or
    /// deleteArray.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(ulong p0);

    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_define_module_under(ulong p0, sbyte* p1);

    /// <summary>
    /// Returns Qtrue or Qfalse as a VALUE, according to whether p0 is an instance of p1, of a
    /// subclass, or of a class that includes module p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_obj_is_kind_of(ulong p0, ulong p1);

    /// <summary>
    /// Makes a Ruby Integer from a 64-bit signed value; InvokeRubyMethod uses it to hand a native
    /// address to Ruby.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_ll2inum(long p0);

    /// <summary>
    /// Sets an instance variable by ID and returns the value; Ruby raises if the object is frozen.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_ivar_set(ulong p0, ulong p1, ulong p2);

    /// <summary>
    /// Returns a new empty Hash.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_hash_new();

    /// <summary>
    /// Reads an instance variable by ID; an unset variable yields nil.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_ivar_get(ulong p0, ulong p1);

    /// <summary>
    /// Assigns a global variable by name and returns the assigned value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_gv_set(sbyte* p0, ulong p1);

    /// <summary>
    /// Reads a global variable by name; an undefined one yields nil.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_gv_get(sbyte* p0);

    /// <summary>
    /// Appends the second String to the first in place and returns the first.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_str_append(ulong p0, ulong p1);

    /// <summary>
    /// Like rb_string_value_cstr, converts the VALUE at p0 to a String in place if needed, but
    /// returns its bytes without the NUL check, so embedded NULs are allowed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* rb_string_value_ptr(ulong* p0);

    /// <summary>
    /// Appends p2 bytes from p1 to String p0 in place, embedded NULs included, and returns p0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_str_cat(ulong p0, sbyte* p1, int p2);

    /// <summary>
    /// Calls inspect on the object and returns the resulting String.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ulong rb_inspect(ulong p0);

    /// <summary>
    /// Returns the object's class name as a C string owned by Ruby; the caller must not free it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* rb_obj_classname(ulong p0);

    /// <summary>
    /// Appends the bytes of p1 up to its first NUL to String p0 in place.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_str_cat_cstr(ulong p0, sbyte* p1);

    /// <summary>
    /// Defines or reopens a top-level class with superclass p1; reopening with a mismatched
    /// superclass raises TypeError.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong rb_define_class(sbyte* p0, ulong p1);

    /// <summary>
    /// Raises a Ruby TypeError unless x has the internal type tag t; it returns nothing on
    /// success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("x64-msvcrt-ruby220", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void rb_check_type(ulong x, int t);

    /// <summary>
    /// Counterpart of the malloc declared above.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs the C runtime's exit-time cleanup, such as atexit handlers and stream flushing, without
    /// ending the process. CleanupAtExit calls it only when this module started the native runtime.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Suspends the calling thread for p0 milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Ends the process abnormally and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    /// <summary>
    /// Sets up the stack-protection cookie; it must run before any code that checks the cookie.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [System.Runtime.InteropServices.DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Part of thread-safe static initialisation: waits up to timeout milliseconds for another thread
    /// that is initialising the same static.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint timeout);

    /// <summary>
    /// _Init_thread_lock, _Init_thread_unlock and _Init_thread_notify accompany _Init_thread_wait.
    /// The lock guards the shared state of a static being initialised, and notify wakes threads
    /// waiting on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    /// <summary>
    /// Calls the C++ terminate handler and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// Reads the current value of Ruby's Object class through its import slot. The slot holds the
    /// address of the runtime's variable, so one dereference yields the VALUE.
    /// </summary>
    internal static unsafe ulong wrapper_rb_cObject()
    {
        return (ulong)(*(long*)__imp_rb_cObject);
    }

    /// <summary>
    /// Same import-slot read for Ruby's Kernel module.
    /// </summary>
    internal static unsafe ulong wrapper_rb_mKernel()
    {
        return (ulong)(*(long*)__imp_rb_mKernel);
    }

    /// <summary>
    /// Same import-slot read for Ruby's Exception class.
    /// </summary>
    internal static unsafe ulong wrapper_rb_eException()
    {
        return (ulong)(*(long*)__imp_rb_eException);
    }

    /// <summary>
    /// Sets sentinel to long.MaxValue, 9223372036854775807.
    /// </summary>
    internal static void ResetSentinel()
    {
        sentinel = long.MaxValue;
    }

    /// <summary>
    /// Placement form of delete: the object sits in memory it does not own, so nothing is freed.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// DisposeContainerBase and DisposeIteratorBase do nothing, so they can be called
    /// unconditionally on any container or iterator base.
    /// </summary>
    internal static unsafe void DisposeContainerBase(std._Container_base12* self)
    {
    }

    internal static unsafe void DisposeIteratorBase(std._Iterator_base12* self)
    {
    }
}
