using UnityEngine;
using strange.extensions.command.impl;

namespace pocket.tencent.com
{
    /// <summary>
    /// Creates the profile dialog under GlobalObject for the injected uin, for the room the player
    /// is in.
    /// </summary>
    public class ShowGameProfileCommand : Command
    {
        [Inject]
        public uint Uin { get; set; }

        public override void Execute()
        {
            GameObject Root = GameObject.Find("GlobalObject");
            GameObject ui = new GameObject();
            ui.name = "GameProfileUI";
            GameProfileUI dialog = ui.AddComponent<GameProfileUI>();
            dialog.Uin = Uin;
            dialog.IsShowAddGameFriendBtn = true;
            int roomId = GameInfo.Instance().RoomInfo != null ? GameInfo.Instance().RoomInfo.sceneId : 0;
            dialog.Initialize(roomId);

            ui.transform.parent = Root.transform;
        }
    }
}
