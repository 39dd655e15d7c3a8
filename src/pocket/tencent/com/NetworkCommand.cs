using UnityEngine;
using strange.extensions.command.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    /// <summary>
    /// Runs on NetworkInitSignal (LoginSceneMediator, after the version check, and again from the
    /// retry dialog): sets up the network once (plug-in, msgconfig handlers, game-server logic),
    /// then opens the link. The first login goes out when the link comes up
    /// (NetworkAdaptorCallBack.OnConnected).
    /// </summary>
    public class NetworkCommand : Command
    {
        [Inject]
        public NetworkFinishSignal networkFinishSignal { get; set; }

        public override void Execute()
        {
            NetworkAdaptorCallBack.networkFinishSignal = networkFinishSignal;

            NetworkManager manager = NetworkManager.Instance();
            if (!manager.IsNetwokAdapatorInited)
            {
                Pocket3DContext context = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context as Pocket3DContext;
                manager.Init(context);
            }

            manager.IsFirstLogin = true;
            NetworkAdaptorCallBack.DoReConnectLotusSvr(null);
        }
    }
}
