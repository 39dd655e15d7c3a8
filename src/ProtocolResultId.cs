/*
 * Maps result codes to display text and shows error dialogs. A lazily created single instance
 * loads two XML assets once, in its constructor. Lotus error codes go into a flat id-to-text
 * table, and per-protocol server error lists go into a table keyed by protocol id. Lookups return
 * null for unknown codes, and NotifyWindowsError then falls back to caller text with the code
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//协议结果ID对应的文本设置
public class ProtocolResultId
{
    public const int ID_SUCESSED = 0;                   //成功id
    public const int ERET_PLAYER_NOT_LOGIN = 4;     //未登录id
    public const int ERET_PLAYER_LOGIN_INFO_UNMATCH = 5;    //未登录会话id
    public const int ID_PLAYER_NOT_EXISTED = 7;
    public const int ERET_PLAYER_FREEZED = 16;      //账号被冻结 
    #region 自定义变量类型
    /// <summary>
    /// Filled from the LotusErrCode asset; when an id appears twice, the later node's text wins.
    /// </summary>
    System.Collections.Generic.Dictionary<int, string> m_nErrorID2String = new System.Collections.Generic.Dictionary<int, string>();      //minor>errorid-errorstr
    
    struct IdErrString
    {
        public int id;
        public string error;
    };
    /// <summary>
    /// Keyed by protocol id. Each list keeps its Error nodes in document order, and lookup returns
    /// the first one with the requested error id.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IdErrString>> m_MainSvrErrorSet = new System.Collections.Generic.Dictionary<int, List<IdErrString>>(); //mainsvr
    #endregion

    #region 公共方法
    /// <summary>
    /// 初始化
    /// </summary>
    private ProtocolResultId() // private 构造函数外部不可实例化
    {
        LoadLotusErrorCode();
        LoadMainSvrErrorCfg();
    }

    private static ProtocolResultId instance = null;
    /// <summary>
    /// The instance, and with it both XML loads, is created on the first call; later calls return
    /// the same object.
    /// </summary>
    public static ProtocolResultId GetInstance()
    {
        if (instance == null)
        {
            instance = new ProtocolResultId();
        }
        return instance;
    }

    /// <summary>
    /// 加载Lotus错误码
    /// </summary>
    private void LoadLotusErrorCode()
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("LotusErrCode", eAssetType.GameCig);
        // A missing asset or one that is not a TextAsset leaves the table empty, so every lookup
        // returns null.
        if (asset == null || asset.Value == null)
            return;
        TextAsset textAsset = asset.Value as TextAsset;
        if (textAsset == null)
            return;

        XmlDocument doc = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
        // asset.
        doc.XmlResolver = null;
        doc.LoadXml(textAsset.ToString());
        XmlNode rootNode = doc.SelectSingleNode("LocalizationResource");
        if (rootNode != null)
        {
            XmlNodeList nodes = rootNode.ChildNodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlAttributeCollection attrcol = node.Attributes;
                if (attrcol != null)
                {
                    XmlAttribute attr = attrcol["id"];
                    if (attr != null)
                    {
                        int id;
                        // Children whose id attribute is missing or is not an integer are skipped.
                        bool isid = Int32.TryParse(attr.Value, out id);
                        if (isid)
                        {
                            string validStr = node.InnerText;
                            m_nErrorID2String[id] = validStr;
                        }
                    }
                }
            }
        }
    }

    private void LoadMainSvrErrorCfg()
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("MainSvrErrCode", eAssetType.GameCig);
        if (asset == null || asset.Value == null)
            return;
        TextAsset textAsset = asset.Value as TextAsset;
        if (textAsset == null)
            return;

        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(textAsset.ToString());
        XmlNode rootNode = doc.SelectSingleNode("MainSvrErrorCode");
        XmlNodeList nodes = rootNode.ChildNodes;
        for (int i = 0; i < nodes.Count; i++)
        {
            XmlNode node = nodes[i];

            // Any exception while reading one protocol node, such as a missing or non-numeric id,
            // discards that whole node, and loading continues with the next one.
            try
            {
                int proid = Convert.ToInt32(node.Attributes["id"].Value);

                List<IdErrString> errors = new List<IdErrString>();
                // IdErrString is a struct, so each Add stores a copy; reusing this one variable
                // for every Error child does not change entries already stored.
                IdErrString error = new IdErrString();
                XmlNodeList childs = node.ChildNodes;
                for (int j = 0; j < childs.Count; j++)
                {
                    XmlNode childNode = childs[j];
                    if (childNode.Name == "Error")
                    {
                        error.id = Convert.ToInt32(childNode.Attributes["id"].Value);
                        error.error = childNode.InnerText;
                        errors.Add(error);
                    }
                }

                m_MainSvrErrorSet[proid] = errors;
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// 根据协议id获取错误文字
    /// </summary>
    public string GetMainSvrErrorStringByProtocol(int proId, int error)
    {
        if (m_MainSvrErrorSet.ContainsKey(proId))
        {
            List<IdErrString> errors = m_MainSvrErrorSet[proId];
            foreach (IdErrString es in errors)
            {
                if (es.id == error)
                {
                    return es.error;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 根据错误id获取错误文字
    /// </summary>
    public string GetLotusErrorStringByID(int nID)
    {
        if (m_nErrorID2String.ContainsKey(nID))
        {
            return m_nErrorID2String[nID];
        }

        return null;
    }
    #endregion
    #region 处理协议逻辑
    /// <summary>
    /// 出现错误码时弹框处理
    /// </summary>
    public void NotifyWindowsError(int nError, string strDefaultErrorStr)
    {
        // 错误ID对应的文本
        string strErrorID2String = GetLotusErrorStringByID(nError);
        if (strErrorID2String == null)
        {
            // Example: code 12 with no text and a default of "Failed" shows "Failed（错误码：12）".
            strErrorID2String = strDefaultErrorStr + "（错误码：" + nError + "）";
        }

        MessageManager.GetInstance().Dialog(strErrorID2String);
    }

    private bool LotusSessionError(int nError, string content)
    {
        bool isSessionError = false;

        // Only codes 4 and 5 count as session errors. They show the message with the code
        // appended, in a dialog whose callback is ReLoginLotus, and the method returns true.
        if (nError == ERET_PLAYER_NOT_LOGIN || nError == ERET_PLAYER_LOGIN_INFO_UNMATCH)
        {
            isSessionError = true;
            content = content + "（" + nError + "）";
            MessageManager.GetInstance().Dialog(content, ReLoginLotus, null, DialogMessage.CloseBtnCB.CallBack1);
        }

        return isSessionError;
    }

    private void ReLoginLotus()
    {
        Log.D(ELogTag.GALSATOR, "ProctocolResultId->ReLoginLotus() ReLoginLotus");
        // Sends a new login request with the current player's Uin.
        GameSvrLogic.Instance().PlayerLoginRequest(GameInfo.Instance().Uin);
    }
    #endregion
}
