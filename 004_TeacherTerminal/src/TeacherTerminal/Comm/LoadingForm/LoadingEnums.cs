/*
 * States a loading operation can be in, and the two loading display styles.
 */
namespace TeacherTerminal.Comm.LoadingForm
{
    public enum LoadingState
    {
        Initializtion,
        Handling,
        Completion,
        Error
    }
    public enum LoadingStyle
    {
        None,
        Progress
    }
}
