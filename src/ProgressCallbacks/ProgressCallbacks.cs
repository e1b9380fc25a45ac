/*
 * Delegate types for signalling completion and reporting integer progress values.
 */
using Bytescout.FormTools;

namespace ProgressCallbacks
{
    public delegate void CompletionHandler();
    public delegate void ProgressHandler(int iPercentComplete);
}
