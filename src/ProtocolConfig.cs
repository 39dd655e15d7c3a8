/*
 * Loads per-message settings from the XML asset "msgconfig" into a dictionary keyed by message id,
 * and looks them up by id. GetProInfo finds nothing until LoadCfg has filled the dictionary.
 * ProConfig exposes that same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Pocket;

public class ProtocolConfig
{
    private Dictionary<int, ProtocolInfo> _proConfig = new Dictionary<int, ProtocolInfo>();
    /// <summary>
    /// Returns the live dictionary, so callers can change the loaded entries.
    /// </summary>
    public Dictionary<int, ProtocolInfo> ProConfig { get { return _proConfig; } }

    public enum ProtocolType
    {
        Default = -1,
        None = 0,
        QueueSole = 1,
        LockScreen = 2,
        NotQueue = 3,
        /// <summary>
        /// Queued; after the third timeout the request is given up (its callback gets null) and
        /// the Lotus link is dropped to reconnect, instead of the retry dialog.
        /// </summary>
        Queue = 4,
        /// <summary>
        /// Queued, and counted in LockMsgCount: the loading lock shows while it is being sent.
        /// </summary>
        LockNick = 5,
    }

    public ProtocolConfig()
    {

    }

    public bool LoadCfg()
    {

        //获取xml配置内容
        XmlDocument doc = new XmlDocument();
        Asset text = AssetManager.GetInstance().LoadAsset("msgconfig", eAssetType.GameCig);
        // Returns false and adds nothing when the asset, its value or a TextAsset is missing, or
        // when there is no "data" root.
        if (text == null || text.Value == null)
            return false;
        TextAsset textAsset = text.Value as TextAsset;
        if (textAsset == null)
            return false;

        XmlReader reader = XmlReader.Create(new StringReader(textAsset.text));
        doc.Load(reader);
        //获取节点data
        XmlNode xmlRoot = doc.SelectSingleNode("data");
        if (xmlRoot == null)
            return false;

        //取出节点内容
        XmlNodeList xmlNodelist = xmlRoot.SelectNodes("msg");
        // Every attribute is optional and keeps the ProtocolInfo default when absent. A present
        // but non-numeric value makes int.Parse throw, which stops loading with earlier entries
        // already added.
        for (int i = 0; i < xmlNodelist.Count; i++)
        {
            ProtocolInfo _info = new ProtocolInfo();

            XmlNode node = xmlNodelist[i];

            if (node.Attributes["id"] != null)
                _info.id = int.Parse(node.Attributes["id"].Value);

            if(node.Attributes["channel_id"] != null)
                _info.channel = int.Parse(node.Attributes["channel_id"].Value);

            if(node.Attributes["type"] != null)
                _info.proType = int.Parse(node.Attributes["type"].Value);

            if (node.Attributes["time_out"] != null)
                _info.timeout = int.Parse(node.Attributes["time_out"].Value);

            if (node.Attributes["protocol_handler"] != null)
                _info.protocolHandler = node.Attributes["protocol_handler"].Value.ToString();

            // Only the value 1 enables protocol_init; any other number gives false.
            if(node.Attributes["protocol_init"] != null)
                _info.isProtocolInit = int.Parse(node.Attributes["protocol_init"].Value) == 1 ? true : false;

            // Entries whose id ends up zero or negative are skipped.
            if (_info.id <= 0)
                continue;

            // Add throws on a repeated id, including when LoadCfg runs a second time on the same
            // instance.
            _proConfig.Add(_info.id, _info);
        }

        return true;
    }

    public ProtocolInfo GetProInfo(int id)
    {
        // An unknown id gives null, so callers must check the result.
        if (_proConfig.ContainsKey(id))
            return _proConfig[id];
        else
            return null;

    }
}
