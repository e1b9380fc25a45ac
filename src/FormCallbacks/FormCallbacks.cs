/*
 * Callback delegate types: one receives a FormObject, the other an integer progress value.
 */
using Bytescout.FormTools;


namespace FormCallbacks
{
    public delegate void FormObjectCallback(FormObject obj);
    public delegate void ProgressReporter(int iPercentComplete);
}
