/*
 * Callback type taking an int flag and a description string.
 */
namespace Apollo
{
    public delegate void OnFeedbackNotifyHandle(int flag, string desc);
}
