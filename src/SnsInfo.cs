/*
 * Carries the data for one social share or friend message and maps its message tag to the string
 * each platform expects. The share commands read these fields and call GetMediaTag while sending.
 */
using System;

using Apollo;

public class SnsInfo
{
    public string Fopenid;
    public string Title;
    public string Summary;
    public string imgFilePath;
    public byte[] imageData;
    /// <summary>
    /// New instances default to the heart-send tag, so an invite must set MSG_INVITE explicitly.
    /// </summary>
    public MediaTag tag = MediaTag.MSG_HEART_SEND;
    public string WXMediaId = "YOUR_WX_MEDIA_ID";
    public ApolloShareScene scene;
    public Action<ApolloResult> callback;

    public enum MediaTag
    {
        MSG_INVITE = 0,
        MSG_HEART_SEND,
        MSG_FRIEND_EXCEED
    }

    /// <summary>
    /// QQ gets all-uppercase tag names, and every other platform gets mixed case for two of the
    /// tags. For example, MSG_HEART_SEND on Wechat yields "MSG_heart_send", while MSG_INVITE is the
    /// same on both.
    /// </summary>
    public string GetMediaTag(ApolloPlatform platform)
    {
        if (platform == ApolloPlatform.QQ)
        {
            switch (this.tag)
            {
                case MediaTag.MSG_INVITE:
                    return "MSG_INVITE";
                case MediaTag.MSG_FRIEND_EXCEED:
                    return "MSG_FRIEND_EXCEED";
                case MediaTag.MSG_HEART_SEND:
                    return "MSG_HEART_SEND";
                // A value cast to MediaTag that is not one of the three members lands here and
                // yields an empty string.
                default:
                    return string.Empty;
            }
        }
        else
        {
            switch (this.tag)
            {
                case MediaTag.MSG_INVITE:
                    return "MSG_INVITE";
                case MediaTag.MSG_FRIEND_EXCEED:
                    return "MSG_friend_exceed";
                case MediaTag.MSG_HEART_SEND:
                    return "MSG_heart_send";
                default:
                    return string.Empty;
            }
        }
    }
}
