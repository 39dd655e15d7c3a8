// Stand-in for the Apollo/MSDK SNS service (share and relation calls): nothing leaves the machine; results come back one frame later (share Success, own profile from POCKET_NICKNAME with a picture URL of the platform's form).
using System;
using System.Collections.Generic;

namespace Apollo
{
    public class ApolloShareResult
    {
        public ApolloResult result;
        public ApolloPlatform platform;
        public string drescription;
    }

    public class ApolloPerson
    {
        public string OpenId;
        public string NickName;
        public string PictureLarge;
    }

    public class ApolloRelation
    {
        public ApolloResult Result;
        public List<ApolloPerson> Persons = new List<ApolloPerson>();
    }

    public class ApolloGroupResult
    {
    }

    public class ApolloLocation
    {
    }

    public class ApolloCardResult
    {
    }

    public interface IApolloSnsService : IApolloServiceBase
    {
        event OnApolloShareEvenHandle onShareEvent;
        event OnRelationNotifyHandle onRelationEvent;

        void QueryMyInfo(ApolloPlatform platform);
        void SendToWeixin(string title, string desc, string mediaTagName, byte[] thumbImgData, int thumbDataLen, string messageExt);
        void SendToQQ(ApolloShareScene scene, string title, string summary, string targetUrl, string imgUrl);
        void SendToWXGameFriend(string fOpenId, string title, string description, string mediaId, string messageExt, string mediaTagName, string msdkExtInfo);
        void SendToQQGameFriend(int act, string fOpenId, string title, string summary, string targetUrl, string imageUrl, string previewText, string gameTag, string msdkExtInfo);
        void SendToWeixinWithPhoto(ApolloShareScene scene, string mediaTagName, byte[] imgData, int dataLen, string messageExt, string messageAction);
        void SendToQQWithPhoto(ApolloShareScene scene, string imgFilePath);
    }

    public class ApolloSnsService : IApolloSnsService
    {
        public static readonly ApolloSnsService Instance = new ApolloSnsService();

        public event OnApolloShareEvenHandle onShareEvent;
        public event OnRelationNotifyHandle onRelationEvent;

        private ApolloSnsService()
        {
        }

        /// <summary>
        /// Answers with one person: the signed-in open id, the nickname POCKET_NICKNAME
        /// (default "PocketPlayer") and a picture URL of the platform's form (none for another platform).
        /// </summary>
        public void QueryMyInfo(ApolloPlatform platform)
        {
            ApolloRelation relation = new ApolloRelation();
            ApolloAccountInfo account = new ApolloAccountInfo();
            relation.Result = ApolloAccountService.Instance.GetRecord(ref account);
            if (relation.Result == ApolloResult.Success)
            {
                ApolloPerson person = new ApolloPerson();
                person.OpenId = account.OpenId;
                person.NickName = ApolloSettings.Get("POCKET_NICKNAME", "PocketPlayer");
                person.PictureLarge = account.Platform == ApolloPlatform.Wechat ? "http://wx.qlogo.cn/mmopen/" + account.OpenId + "/0"
                    : account.Platform == ApolloPlatform.QQ ? "http://q.qlogo.cn/qqapp/" + account.OpenId + "/100" : string.Empty;
                relation.Persons.Add(person);
            }
            ApolloPump.Post(delegate()
            {
                if (onRelationEvent != null)
                {
                    onRelationEvent(relation);
                }
            });
        }

        public void SendToWeixin(string title, string desc, string mediaTagName, byte[] thumbImgData, int thumbDataLen, string messageExt)
        {
            Shared(ApolloPlatform.Wechat, "SendToWeixin");
        }

        public void SendToQQ(ApolloShareScene scene, string title, string summary, string targetUrl, string imgUrl)
        {
            Shared(ApolloPlatform.QQ, "SendToQQ");
        }

        public void SendToWXGameFriend(string fOpenId, string title, string description, string mediaId, string messageExt, string mediaTagName, string msdkExtInfo)
        {
            Shared(ApolloPlatform.Wechat, "SendToWXGameFriend");
        }

        public void SendToQQGameFriend(int act, string fOpenId, string title, string summary, string targetUrl, string imageUrl, string previewText, string gameTag, string msdkExtInfo)
        {
            Shared(ApolloPlatform.QQ, "SendToQQGameFriend");
        }

        public void SendToWeixinWithPhoto(ApolloShareScene scene, string mediaTagName, byte[] imgData, int dataLen, string messageExt, string messageAction)
        {
            Shared(ApolloPlatform.Wechat, "SendToWeixinWithPhoto");
        }

        public void SendToQQWithPhoto(ApolloShareScene scene, string imgFilePath)
        {
            Shared(ApolloPlatform.QQ, "SendToQQWithPhoto");
        }

        /// <summary>
        /// Every share call ignores its arguments and reports Success one frame later, unlike the
        /// real SNS service, which hands the content to the platform's app and reports how the user
        /// finished.
        /// </summary>
        private void Shared(ApolloPlatform platform, string call)
        {
            ApolloShareResult result = new ApolloShareResult();
            result.result = ApolloResult.Success;
            result.platform = platform;
            result.drescription = call;
            ApolloPump.Post(delegate()
            {
                if (onShareEvent != null)
                {
                    onShareEvent(result);
                }
            });
        }
    }
}
