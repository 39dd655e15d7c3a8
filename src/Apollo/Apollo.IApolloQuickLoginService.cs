namespace Apollo
{
    /// <summary>
    /// Adds account switching and a delayed quick-login notification to the IApolloServiceBase
    /// members.
    /// </summary>
    public interface IApolloQuickLoginService : IApolloServiceBase
    {
        /// <summary>
        ///     切换帐号
        /// </summary>
        /// <param name="useExternalAccount">是否使用第三方帐号登陆</param>
        void SwitchUser(bool useExternalAccount);

        /// <summary>
        ///     设置快速登陆延时通知回调
        /// </summary>
        /// <param name="callback">快速登陆延时通知回调</param>
        void SetQuickLoginNotify(ApolloQuickLoginNotify callback);  
    }
}
