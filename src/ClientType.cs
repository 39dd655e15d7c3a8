/// <summary>
/// The client's device type as the server knows it (LoginHelper.GetClientType sends Android's
/// 0x40; PlayerDataUtil.ClientTypeToPlatId maps 0x40 to platform 1, 0x0d and 0x41 to 0).
/// CLIENT_TYPE_MARKET marks activity entries meant only for the market build.
/// </summary>
public enum ClientType
{
    E_CLIENT_TYPE_IPHONE = 0x0d,
    E_CLIENT_TYPE_ANDROID = 0x40,
    E_CLIENT_TYPE_IPAD = 0x41,
    CLIENT_TYPE_MARKET = 0x42,
}
