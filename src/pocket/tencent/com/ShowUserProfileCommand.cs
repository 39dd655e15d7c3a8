/*
 * Strange command that builds a GameProfileUI GameObject for the injected uin and
 * add-friend-button flag. It initializes the GameObject and hangs it under the scene object
 * GlobalObject.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace pocket.tencent.com
{
    public class ShowUserProfileCommand : Command
    {
        [Inject]
        public uint Uin { get; set; }
        [Inject]
        public bool IsShowAddGameFriendBtn { get; set; }

        [Inject]
        public IFriendModel FriendModel { get; set; }

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public IItemModel ItemModel { get; set; }

        public override void Execute()
        {
            // A GameObject named GlobalObject must exist. Root is only dereferenced after the
            // dialog has been created and initialized, so the last step depends on it.
            GameObject Root = GameObject.Find( "GlobalObject" );
            GameObject ui = new GameObject();
            ui.name = "GameProfileUI";
            GameProfileUI dialog = ui.AddComponent<GameProfileUI>();
            dialog.Uin = Uin;
            dialog.IsShowAddGameFriendBtn = IsShowAddGameFriendBtn;
            dialog.Initialize( 0 );
                
            ui.transform.parent= Root.transform;
        }
    }
}
