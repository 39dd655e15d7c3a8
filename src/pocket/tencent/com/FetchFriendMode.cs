namespace pocket.tencent.com
{
    /// <summary>
    /// What AuthSvrLogic.ReqAuthFetchProfile asks the auth server for.
    /// </summary>
    public enum FetchFriendMode
    {
        FullFriendList = 0,
    }
}
