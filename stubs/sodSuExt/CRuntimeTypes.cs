// Stand-ins for the C runtime, C++/CLI start-up (ModuleLoader) and marshal-library (msclr) types of the extension's native code: declared only.
namespace msclr.interop.details
{
    internal struct char_buffer { }
}

namespace ModuleLoader
{
    internal struct LanguageSupport { }
    internal class ThisModule { }
    /// <summary>
    /// AddHandler drops the handler here, while the C++/CLI runtime's ModuleUninitializer keeps it
    /// to call when the domain unloads.
    /// </summary>
    internal class ModuleUninitializer { internal static ModuleUninitializer _ModuleUninitializer; internal void AddHandler(System.EventHandler handler) { } }
    internal class ModuleLoadException : System.Exception { internal ModuleLoadException(string message) : base(message) { } internal ModuleLoadException(string message, System.Exception inner) : base(message, inner) { } }
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException { internal ModuleLoadExceptionHandlerException(string message, System.Exception inner, System.Exception nested) : base(message, inner) { } }
}

internal enum __scrt_native_startup_state { uninitialized, initializing, initialized }
internal struct __std_exception_data { }
internal struct _s__ThrowInfo { }
internal struct _EXCEPTION_POINTERS { }
