using Config;
using FastBuf;
using NetProtocol;
using NetProtocolC;
using UnityEngine;
using Game.UI;

public partial class UIWindow_WelFareMonthLogin : BaseUI
	{
		#region 预定义

		#endregion

		#region 接口定义
		/// <summary>
		/// 初始化配置
		/// </summary>
		void Awake()
		{

		}

		/// <summary>
		/// Runs init in Start, so it happens after every Awake and before the first frame update.
		/// </summary>
		void Start()
		{
			init();
		}

		/// <summary>
		/// 销毁窗口
		/// </summary>
		public override void OnDestroy()
		{ 
        } 

		/// <summary>
		/// 刷新
		/// </summary>
		public override void Refresh()
        {

        }

		/// <summary>
		/// 刷新
		/// </summary>
		public override void ReceiveSetPanel(GameObject obj)
        {

        }
    #endregion
}
