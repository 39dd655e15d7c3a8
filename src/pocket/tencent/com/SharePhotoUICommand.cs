/*
 * Opens the share overlay for an injected ShareUIInfo once the logged-in platform's client is
 * found installed. If it is not installed, a platform-specific toast is shown and nothing opens.
 */
using strange.extensions.command.impl;
using UnityEngine;
using Apollo;

namespace pocket.tencent.com
{
	public class SharePhotoUICommand : Command
	{
		[Inject]
		public ShareUIInfo ShareUIInfo { get; set; }

		public override void Execute()
		{

			var platformType=LoginHelper.GetInstance().GetPlatformType();
			if (!LoginHelper.GetInstance().IsPlatformInstalled(platformType))
			{
				if (platformType == ApolloPlatform.QQ)
				{
					MessageManager.GetInstance().Toast("设备未安装手Q客户端");
				}
				else if (platformType == ApolloPlatform.Wechat)
				{
					MessageManager.GetInstance().Toast("设备未安装微信客户端");
				}
				else
				{
					MessageManager.GetInstance().Toast("设备不支持分享功能");
				}
				return;
			}
			GameObject globalObject = GameObject.Find("GlobalObject");
			// The view lives on a child named SharePhotoFrontendUI under GlobalObject. It is
			// created on first use and reused afterwards, so its state carries over between
			// shares.
			Transform frontendTrans = globalObject.transform.Find("SharePhotoFrontendUI");
				
			if (null == frontendTrans)
			{
				GameObject go=new GameObject();
				go.transform.parent=globalObject.transform;
				go.name = "SharePhotoFrontendUI";
				SharePhotoFrontendUI frontendUI = go.AddComponent<SharePhotoFrontendUI>();
				frontendUI.ShowShareUI(ShareUIInfo);
			}
			else
			{
				SharePhotoFrontendUI frontendUI = frontendTrans.gameObject.GetComponent<SharePhotoFrontendUI>();
				// An existing child without the component is left alone and nothing is shown.
				if (frontendUI)
				{
					frontendUI.ShowShareUI(ShareUIInfo);
				}
			}
		}
	}
}
