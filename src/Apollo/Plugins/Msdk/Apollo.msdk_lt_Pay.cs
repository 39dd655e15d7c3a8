/*
 * Pay plugin names and pay actions; the action values are distinct single bits from 1 to 16.
 */
namespace Apollo.Plugins.Msdk
{
    public enum PayPluginName
    {
        Midas = 1
    }

    public enum PayAction
    {
        BuyGameCoin = 1, //购买游戏币/钻石
        BuyMounthCard = 2, //购买月卡
        LaunchMPMall = 4, //打开内购商城
        LaunchMPItem = 8, //打开内购道具
        BuyMonth =16 //购买体验月卡
    }

}
