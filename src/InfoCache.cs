/*
 * Keeps process-wide tables keyed by player uin for nicknames with head image URLs, openIds and
 * VIP levels, plus a reverse openId-to-uin table. Instance creates the single object on its first
 * call. Nickname entries are write-once, while openId, uin and VIP entries replace earlier values.
 */
using System.Collections.Generic;
using System.Text;


internal class InfoCache
{
    private class NickNameHeadUrlPair
    {
        public string name;
        public string headUrl;
    }

    private InfoCache() { }

    private static InfoCache instance = null;

    public static InfoCache Instance()
    {
        if (instance == null)
        {
            instance = new InfoCache();
        }

        return instance;
    }

    Dictionary<ulong, NickNameHeadUrlPair>  nickNameHeadUrlCache = new Dictionary<ulong, NickNameHeadUrlPair>();

    Dictionary<ulong, string> openIdCache = new Dictionary<ulong, string>();

    Dictionary<string, ulong> uinCache = new Dictionary<string, ulong>();

    public void AddCache(ulong uin, byte[] nickBytes, byte[] urlBytes)
    {
        if (nickBytes == null || urlBytes == null)
        {
            return;
        }

        // Both byte arrays must be non-null or nothing is stored; they are converted to strings
        // and handed to the string overload.
        AddCache(uin, CByteArray2String.Convent(nickBytes), CByteArray2String.Convent(urlBytes));
    }

    public void AddCache(ulong uin, string nick, string url)
    {
        // The first entry for a uin is kept, and later names or URLs for it are ignored until
        // Clear runs.
        if (nickNameHeadUrlCache.ContainsKey(uin))
        {
            return;
        }

        NickNameHeadUrlPair value = new NickNameHeadUrlPair();

        value.name = nick;

        // The URL is stored after PlayerDataUtil.GetHeadUrl converts it, so GetCacheHeadUrl
        // returns the converted form, not the raw argument.
        value.headUrl = PlayerDataUtil.GetHeadUrl(url);

        nickNameHeadUrlCache[uin] = value;
    }

    public string GetCacheNickName(ulong uin)
    {
        if (nickNameHeadUrlCache.ContainsKey(uin))
        {
            // The raw name is stored, and each read formats it through
            // PlayerDataUtil.GetPlayerName.
            return PlayerDataUtil.GetPlayerName(nickNameHeadUrlCache[uin].name);
        }

        return null;
    }

    public void HandleCacheNickName(ulong uin, ref byte[] bytes)
    { 
        string name = InfoCache.Instance().GetCacheNickName(uin);
        if (name != null)
        {
            // On a miss the caller's array is left untouched; on a hit it is replaced by the UTF-8
            // bytes of the formatted name.
            bytes = Encoding.UTF8.GetBytes(name);
        }
    }

    public string GetCacheHeadUrl(ulong uin)
    {
        if (nickNameHeadUrlCache.ContainsKey(uin))
        {
            return nickNameHeadUrlCache[uin].headUrl;
        }

        return null;
    }
   
    public void AddCacheOpenId(ulong uin, string openId)
    {
        if (openId == null)
        {
            return;
        }

        openIdCache[uin] = openId;
    }

    public string GetCacheOpenId(ulong uin)
    {
        if (openIdCache.ContainsKey(uin))
        {
            return openIdCache[uin];
        }

        return null;
    }

    public void AddCacheUin(ulong uin, string openId)
    {
        if (openId == null)
        {
            return;
        }

        uinCache[openId] = uin;
    }

    public ulong GetCacheUin(string openId)
    {
        if (uinCache.ContainsKey(openId))
        {
            return uinCache[openId];
        }

        // Zero doubles as the not-found value, so a cached uin of 0 looks the same as a miss.
        return 0;
    }
    Dictionary<ulong, GameInfo.VIPType> _friendVIPInfo = new Dictionary<ulong, GameInfo.VIPType>();
    public void AddVIPInfo(ulong uin, GameInfo.VIPType vipinfo)
    {
        // While the client matches iosCheckVersion no VIP data is stored, so GetVIPInfo answers
        // NONE for every uin.
        if (GameConfig.IsIOSCheckVersion)
        {
            return;
        }
        if (_friendVIPInfo.ContainsKey(uin))
        {
            _friendVIPInfo.Remove(uin);
        }
        _friendVIPInfo.Add(uin, vipinfo);
    }
    public GameInfo.VIPType GetVIPInfo(ulong uin)
    {
        if (_friendVIPInfo.ContainsKey(uin))
        {
            return _friendVIPInfo[uin];
        }
        return GameInfo.VIPType.NONE;
    }

    public void Clear()
    {
        // Only the openId and nickname tables are emptied; the openId-to-uin and VIP tables keep
        // their entries.
        openIdCache.Clear();
        nickNameHeadUrlCache.Clear();
    }
}
