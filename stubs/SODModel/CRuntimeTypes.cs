// Stand-ins for the C runtime types of the native code (FILE, struct tm) and the opaque c.ex: declared only.
namespace c
{
    internal struct ex { }
}

internal struct _iobuf { }
internal struct tm { }
