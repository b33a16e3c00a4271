namespace SODWpfControl
{
    /// <summary>
    /// Ruby conversions of a VALUE; they call into Ruby, so they run on the host's thread.
    /// </summary>
    public static class RubyExtension
    {
        /// <summary>
        /// The Ruby to_s of the value as a C# string; nil gives "".
        /// </summary>
        public static string to_s(ulong value)
        {
            return SODMainWindow.StringValuePtr(SODMainWindow.rb_funcall(value, SODMainWindow.rb_intern("to_s")));
        }
    }
}
