/*
 * Shares a photo to Wechat or QQ using the injected SnsInfo and reports the outcome through
 * SharePhotoResultSignal. Every early exit in ShareWithPhoto dispatches Error. Otherwise
 * handleShareResult dispatches the platform's result once it arrives and then unsubscribes itself
 * from the share event.
 */
using Apollo;
using strange.extensions.command.impl;

namespace pocket.tencent.com
{
    public class SnsShareCommand : Command
    {

        [Inject]
        public SharePhotoResultSignal SharePhotoResultSignal { get; set; }

        [Inject]
        public SnsInfo Info { get; set; }

        public override void Execute()
        {
            ShareWithPhoto();
        }

        private void ShareWithPhoto()
        {
            if (!GameInfo.Instance().ShareActionEnabled)
            {
                MessageManager.GetInstance().Toast("#00803");
                this.SharePhotoResultSignal.Dispatch(ApolloResult.Error);
                return;
            }
            // At least one image source is required here, but each platform reads only its own:
            // Wechat uses imageData and QQ uses imgFilePath.
            if (Info == null || (Info.imgFilePath == null && Info.imageData == null))
            {
                Log.D(ELogTag.Share, "share info is null");
                MessageManager.GetInstance().Toast("#00808");
                this.SharePhotoResultSignal.Dispatch(ApolloResult.Error);
                return;
            }
            ApolloPlatform mPlatform = LoginHelper.GetInstance().GetPlatformType();

            string msgStr = string.Format("share platform:{0} \n share scene:{1}\n", mPlatform, Info.scene);
            Log.D(ELogTag.Share, msgStr);
            IApolloSnsService service = IApollo.Instance.GetService(1) as IApolloSnsService;
            if (service == null)
            {
                Log.D(ELogTag.Share, "sns svr is null");
                MessageManager.GetInstance().Toast("#00807");
                this.SharePhotoResultSignal.Dispatch(ApolloResult.Error);
                return;
            }

            // Attached before sending so the result handler is in place; handleShareResult
            // detaches it.
            service.onShareEvent += new OnApolloShareEvenHandle(handleShareResult);

            // On any platform other than Wechat or QQ, nothing is sent, so no result is
            // dispatched.
            if (mPlatform == ApolloPlatform.Wechat)
            {
                string extInfo = "SendToWeixinWithPhoto_extInfo";
                string title = ConfigManager.GetInstance().GetLanguage("#00809");
                // The caption comes from the language table, not from Info.Title.
                service.SendToWeixinWithPhoto(Info.scene, title, Info.imageData, Info.imageData.Length, extInfo, "WECHAT_SNS_JUMP_APP");
            }
            else if (mPlatform == ApolloPlatform.QQ)
            {
                // QQ receives only the scene and the file path; no caption is passed.
                service.SendToQQWithPhoto(Info.scene, Info.imgFilePath);
            }
        }

        /// <summary>
        /// Toasts according to the result, dispatches the same result to listeners, and then
        /// removes itself from the service. If the service lookup fails, the handler stays
        /// subscribed.
        /// </summary>
        private void handleShareResult(ApolloShareResult shareResponseInfo)
        {
            string msgStr = string.Format("share result:{0} \n share platform:{1} \n share description:{2}\n",
            shareResponseInfo.result, shareResponseInfo.platform, shareResponseInfo.drescription);
            Log.D(ELogTag.Share, msgStr);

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

            this.SharePhotoResultSignal.Dispatch(shareResponseInfo.result);

            IApolloSnsService service = IApollo.Instance.GetService(1) as IApolloSnsService;
            if (service == null)
            {
                UnityEngine.Debug.Log("sns svr null");
                MessageManager.GetInstance().Toast("#00804");
                return;
            }

            service.onShareEvent -= new OnApolloShareEvenHandle(handleShareResult);
        }
    }
}
