namespace Apollo
{
    /// <summary>
    ///     收到云控透传消息的回调
    /// </summary>
    public delegate void OnReceivedPushNotifyHandle(string alertDesc);
}
