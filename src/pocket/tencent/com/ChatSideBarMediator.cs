/*
 * A StrangeIoC mediator links the chat side bar view to game messaging. OnRegister subscribes to
 * the view's OpsSignal and to ResetChatSignal, and OnRemove removes both before destroying the
 * view. A chosen chat entry arrives as a config ID and text, is packed into a notify-chat packet
 * with its UTF-8 bytes, and is sent through SendGameMsgSignal.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

using LorneDor;
using System.Text;


namespace pocket.tencent.com
{
    public class ChatSideBarMediator : Mediator
    {
        /// <summary>
        /// StrangeIoC injects these properties before OnRegister runs.
        /// </summary>
        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public IItemModel ItemModel { get; set; }

        [Inject]
        public ChatSideBarUI View { get; set; } // automatically populated

        [Inject]
        public ShowChatSignal ShowChatSignal { get; set; }

        [Inject]
        public SendGameMsgSignal SendGameMsgSignal { get; set; }

        [Inject]
        public ResetChatSignal ResetChatSignal { get; set; }

        public override void OnRegister()
        {
            View.OpsSignal.AddListener(OnSendChatMsg);
            ResetChatSignal.AddListener(OnClearContent);
        }

        /// <summary>
        /// The view is touched only if it is still set.
        /// </summary>
        public override void OnRemove()
        {
            ResetChatSignal.RemoveListener(OnClearContent);

            if(View != null)
            {
                View.OpsSignal.RemoveListener(OnSendChatMsg);
                View.Destroy();
            }
        }

        /// <summary>
        /// A negative type hides the panel, passing true to Hide; any other value shows it.
        /// </summary>
        private void OnShowChatPanel(int type)
        {
            if(type < 0)
            {
                View.Hide(true);
            }
            else
            {
                View.Show();
            }
        }

        //适当的位置擦除掉上次输入的内容
        private void OnClearContent()
        {
            View.ResetContent();
        }

        private void OnItemChange()
        {
            View.UpdateItemInfo(ItemModel);
        }

        /// <summary>
        /// Builds one notify-chat packet carrying the config ID and the text bytes.
        /// </summary>
        private void OnSendChatMsg(int chatCfgID, string chatContent)
        {
            CSubMsgPara pkgPara = new CSubMsgPara();
            pkgPara.bPacketType = (byte)PACKETTYPE.ENUM_PACKETTPYE_NOTIFYCHAT;

            CPacketNotifyChat req = new CPacketNotifyChat();
            req.iChatCfgID = chatCfgID;
            pkgPara.stPacketMsg.stPacketNotifyChat = req;

            // The text is sent as UTF-8 bytes reinterpreted as sbyte, so byte 0xE4 becomes -28.
            byte[] strByte = System.Text.Encoding.UTF8.GetBytes(chatContent);
            sbyte[] sbt = new sbyte[strByte.Length];
            for (int i = 0; i < strByte.Length; i++)
            {
                sbt[i] = (sbyte)strByte[i];
            }

            req.szChatInfo = sbt;
            // The length is the byte count, not the character count: "你好" gives 6.
            req.nChatLen = (short)sbt.Length;

            Log.D(ELogTag.GALSATOR, "=====>CPacketNotifyChat: chatCfgID:{0}, chGamer:{1}, chatMsg:{2}, chagMsgLen:{3}"
                , chatCfgID, req.chGamer, chatContent, sbt.Length);
            SendGameMsgSignal.Dispatch(pkgPara);
        }
    }
}
