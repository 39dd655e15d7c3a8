namespace pocket.tencent.com
{
    /// <summary>
    /// 请求使用礼包
    /// </summary>
    public class ItemUseData
    {
        /// <summary>
        /// Gift pack item id sent in the use request.
        /// </summary>
        public int itemId; //礼包id
        public bool useFlag = false; //设置背包，true表示可以获取存储在后台的协议数据
        public bool turnUsed = false; //是否要使用道具
    }
}
