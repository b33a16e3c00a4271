/*
 * Declares four event-handler delegates of the sender-plus-arguments form; two take
 * ProgressChangedEventArgs, and the completed handlers take DatabaseCompletedEventArgs or
 * SgCalculateCompletedEventArgs.
 */
using System.ComponentModel;

namespace SgEngine
{
    public delegate void DatabaseProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
    public delegate void DatabaseCompletedEventHandler(object sender, DatabaseCompletedEventArgs e);
    public delegate void SgProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
    public delegate void SgCalculateCompletedEventHandler(object sender, SgCalculateCompletedEventArgs e);
}
