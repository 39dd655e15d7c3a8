/*
 * Sends an invite or a game-friend message, described by the injected SnsInfo, through the Apollo
 * SNS service. Execute checks that sharing is enabled, that the service exists and, for invites,
 * that the platform app is installed. It then starts startShare as a coroutine. startShare
 * registers handleShareResult on the service's share event before sending, and handleShareResult
 * reports the result and removes itself from the event.
 */
using Apollo;
using strange.extensions.command.impl;
using System.Collections;
using UnityEngine;

namespace pocket.tencent.com
{
    public class SnsInfoShareCommand : Command
    {
        private const int RETRY_COUNT = 3;

        /// <summary>
        /// Static and set only by a successful download, so once filled it is reused by every later
        /// invite without another request.
        /// </summary>
        public static byte[] IconBytes = null;

        [Inject]
        public SnsInfo Info { get; set; }

        public override void Execute()
        {
            if (!GameInfo.Instance().ShareActionEnabled)
            {
                MessageManager.GetInstance().Toast("#00803");
                return;
            }
            IApolloSnsService service = IApollo.Instance.GetService(1) as IApolloSnsService;

            if (service == null)
            {
                MessageManager.GetInstance().Toast("#00804");
                return;
            }

            ApolloPlatform platformType = LoginHelper.GetInstance().GetPlatformType();
            // Only invites require the platform app to be installed; other tags go ahead without
            // this check.
            if (!LoginHelper.GetInstance().IsPlatformInstalled(platformType) && Info.tag == SnsInfo.MediaTag.MSG_INVITE)
            {
                if (platformType == ApolloPlatform.QQ)
                {
                    MessageManager.GetInstance().Toast("#00805");
                }
                else if (platformType == ApolloPlatform.Wechat)
                {
                    MessageManager.GetInstance().Toast("#00806");
                }
                return;
            }
            // Runs as a coroutine because the Wechat invite path may wait on an icon download.
            CoroutineManager.Instance.StartTaskNotQueue(startShare(service));
        }

        private IEnumerator startShare(IApolloSnsService sns)
        {

            // Subscribed before any send; handleShareResult removes it again when the result
            // arrives.
            sns.onShareEvent += new OnApolloShareEvenHandle(handleShareResult);

            ApolloPlatform mPlatform = LoginHelper.GetInstance().GetPlatformType();
            string imageUrl = "http://cdn.example/game/icon/push_icon.png";

            string url = "http://gamecenter.example/gcjump";

            // Defaults to the invite tag, and heart sends switch to the heart tag.
            string adtagString = "gameobj.msg_invite";
            if (Info.tag == SnsInfo.MediaTag.MSG_HEART_SEND)
            {
                adtagString = "gameobj.msg_heart";
            }
            else if (Info.tag == SnsInfo.MediaTag.MSG_HEART_SEND)
            {
                adtagString = "gameobj.msg_show";
            }

            // The tag and the sender's open ID are appended as query parameters; QQ invites add
            // one more parameter below.
            url += string.Format("?appid={0}&pf=invite&plat=qq&ADTAG={1}&originuin={2}", "YOUR_APP_ID", adtagString, LoginHelper.GetInstance().GetOpenId());
            if (Info.tag == SnsInfo.MediaTag.MSG_INVITE)
            {
                if (mPlatform == ApolloPlatform.Wechat)
                {
                    if (IconBytes == null)
                    {
                        // Makes up to RETRY_COUNT (3) attempts, each yielding until the request
                        // completes. The first attempt with no error stores the bytes and stops
                        // the loop, and each failed attempt is logged.
                        for (int i = 0; i < RETRY_COUNT; i++)
                        {
                            WWW www = new WWW(imageUrl);
                            yield return www;

                            if (string.IsNullOrEmpty(www.error))
                            {
                                IconBytes = www.bytes;
                                break;
                            }

                            Log.D(ELogTag.Cache, "LoadImage {0} error: {1}", imageUrl, www.error);
                        }
                    }
                    // If all three attempts failed, no Wechat invite is sent.
                    if (IconBytes != null)
                    {
                        sns.SendToWeixin(Info.Title, Info.Summary, Info.GetMediaTag(mPlatform), IconBytes, IconBytes.Length, string.Empty);
                    }
                }
                else if (mPlatform == ApolloPlatform.QQ)
                {
                    url += "&from=androidqq";
                    // QQ invites go to the QQ session scene with the link and the image URL, not
                    // downloaded bytes.
                    sns.SendToQQ(ApolloShareScene.QSession, Info.Title, Info.Summary, url, imageUrl);
                }
            }
            else
            {
                if (mPlatform == ApolloPlatform.Wechat)
                {
                    // Non-invite messages go to one friend identified by Fopenid; the Wechat call
                    // passes the media ID instead of an image.
                    sns.SendToWXGameFriend(Info.Fopenid, Info.Title, Info.Summary, Info.WXMediaId, string.Empty, Info.GetMediaTag(mPlatform), string.Empty);
                }
                else if (mPlatform == ApolloPlatform.QQ)
                {
                    sns.SendToQQGameFriend(1, Info.Fopenid, Info.Title, Info.Summary, url, imageUrl, string.Empty, Info.GetMediaTag(mPlatform), string.Empty);
                }
            }
        }

        /// <summary>
        /// A non-null result is either passed to SnsInfo.callback, which then replaces the toast,
        /// or turned into one of three toasts: success, user cancel or anything else. The handler
        /// then removes itself from the service, and a null result skips reporting but still
        /// unsubscribes. Removing it with a new delegate works because delegates with the same
        /// target and method compare equal.
        /// </summary>
        private void handleShareResult(ApolloShareResult shareResponseInfo)
        {
            if (shareResponseInfo != null)
            {
                string msgStr = string.Format("share result:{0} \n share platform:{1} \n share description:{2}\n", shareResponseInfo.result, shareResponseInfo.platform, shareResponseInfo.drescription);
                Log.D(ELogTag.Share, msgStr);

                if (Info.callback != null)
                {
                    Log.D(ELogTag.Share, "Info.CallBack");
                    Info.callback(shareResponseInfo.result);
                }
                else
                {
                    if (shareResponseInfo.result == ApolloResult.OK)
                    {
                        MessageManager.GetInstance().Toast("#00810");
                    }
                    else if (shareResponseInfo.result == ApolloResult.UserCancel)
                    {
                        MessageManager.GetInstance().Toast("#00801");
                    }
                    else
                    {
                        MessageManager.GetInstance().Toast("#00811");
                    }
                }
            }

            IApolloSnsService service = IApollo.Instance.GetService(1) as IApolloSnsService;
            if (service == null)
            {
                MessageManager.GetInstance().Toast("#00804");
                return;
            }

            service.onShareEvent -= new OnApolloShareEvenHandle(handleShareResult);
        }
    }
}
