namespace Apollo
{
    /// <summary>
    ///     崩溃前主动调用作用的回调（目前仅支持IOS崩溃前主动调用）
    /// </summary>
    public delegate void OnCrashExtMessageNotifyHandle();
}
