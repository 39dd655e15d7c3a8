/*
 * Keeps two server-delivered config files in the persistent data path up to date: ID 1 is the room
 * list and ID 3 is the game-mode table. Init parses the local copies, asks the server for both,
 * and registers a 60-second timer that asks again. Each request carries the hash of the local
 * file, or a count of 0 when no file exists. A response with content overwrites the file and
 * re-parses it into RoolItemList or gameModeCfg. Init must run before any other call, because it
 * creates the list and the response delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace blackjack.se.tencent.com
{
    class ClientPkgSync
    {
        /// <summary>
        /// Created lazily by Instance() without locking, so the first call should come from a
        /// single thread.
        /// </summary>
        private static ClientPkgSync instance = null;
        /// <summary>
        /// Rows parsed from roominfo.ini; null until Init runs, and emptied on every re-read.
        /// </summary>
        public List<RoomItem> RoolItemList;
        public GameModeConfig gameModeCfg;

        private readonly String roominfoPath = UnityEngine.Application.persistentDataPath + "/roominfo.ini";
        private readonly String gameModePath = UnityEngine.Application.persistentDataPath + "/gameMode.ini";
        /// <summary>
        /// Response handler passed with every request; it is assigned only in Init.
        /// </summary>
        private Callback<Pocket.CRspGetClientPackCfgPara> _onGetClientPkg = null;

        private ClientPkgSync() { }
         
        public static ClientPkgSync Instance()
       {
            if (instance == null)
            {
                instance = new ClientPkgSync();
            }
            return instance;
        }

        /// <summary>
        /// 一.初始化
        /// 初始化从包体读取的文件
        /// 初始化情况
        /// 1.直接从Persistent路径读取文件
        /// 2.向服务器请求所有需要的文件(列表从本地文件获取)
        /// 3.定时查询检查更新
        /// </summary>
        public void Init()
        {
            RoolItemList = new List<RoomItem>();
            _onGetClientPkg = OnGetClientPkg;
            ReadAllClientPkg();
            GetAllClienPkg();
            // Unregistering first means a repeated Init replaces the timer instead of adding a
            // second one.
            GameTimer.GetInstance().UnRegister("ClientPkgSync");
            // The timer fires every 60000 ms and re-requests both files; the callback ignores the
            // count and elapsed-time arguments.
            GameTimer.GetInstance().Register("ClientPkgSync", 60000, 0, (count, millisecond) =>
            {
                GetAllClienPkg();
            }
            );
        }
        public void UnInit()
        {
            GameTimer.GetInstance().UnRegister("ClientPkgSync");
        }
        public void GetAllClienPkg()
        {
            // 1 and 3 are the only IDs that GetFilePathByID maps to a file.
            GetClienPkg(1);
            GetClienPkg(3);
        }
        public void GetClienPkg(UInt16 id)
        {
            Log.I(ELogTag.GALSATOR, "====>GetClientCfg,uin:" + GameInfo.Instance().Uin);
            GetClientCfgProtocolHandler protocol = ProtocolManager.Instance().GetProtocol<GetClientCfgProtocolHandler>();
            if (protocol != null)
            {
                Pocket.CReqGetClientPackCfgPara para = protocol.GenRequestParam();
                para.ullUin = GameInfo.Instance().Uin;
                para.stHashInfo.wID = id;
                // Any ID other than 1 or 3 yields an empty path, which File.Exists reports as
                // missing, so the request goes out with a count of 0.
                String strFullPath = GetFilePathByID(id);
                if (File.Exists(strFullPath))
                {
                    // If the file exists but the hash comes back null, wCount keeps whatever value
                    // GenRequestParam gave it.
                    byte[] hashValue = CalculateMD5.GetMD5BytesByPath(strFullPath, (int)new FileInfo(strFullPath).Length);
                    if (hashValue != null)
                    {
                        // The hash bytes are copied into the fixed szHash buffer, and wCount
                        // records how many bytes are valid.
                        Buffer.BlockCopy(hashValue, 0, para.stHashInfo.szHash,0, hashValue.Length);
                        para.stHashInfo.wCount = (UInt16)hashValue.Length;
                    }
                }
                else
                {
                    para.stHashInfo.wCount = 0;
                }
                // The reply arrives later through _onGetClientPkg and is handled by
                // OnGetClientPkg.
                GameSvrLogic.SendDefaultProtocol(protocol, null, _onGetClientPkg);
            }
        }


        public void OnGetClientPkg(Pocket.CRspGetClientPackCfgPara rsp)
        {
            if (rsp == null)
            {
                Log.I(ELogTag.GALSATOR, "<====GetClientCfg rsp: null");
                return;
            }
            Log.I(ELogTag.GALSATOR, "<====GetClientCfg rsp:" + rsp.iResult + " stCfgInfo.wID:" + rsp.stCfgInfo.wID + " stCfgInfo.wCount:" + rsp.stCfgInfo.wCount + " stCfgInfo.szBuf:" + rsp.stCfgInfo.szBuf);
            // A zero count means the server sent no content, so the local file and the parsed data
            // stay untouched.
            if (rsp.stCfgInfo.wCount > 0)
            {
                // Writing first and then re-reading keeps the in-memory data identical to what is
                // on disk.
                SaveToLocalFile(rsp.stCfgInfo.wID, rsp.stCfgInfo.wCount, rsp.stCfgInfo.szBuf);
                ReadLocalFile(rsp.stCfgInfo.wID);
            }
        }

        public void ReadAllClientPkg()
        {
            ReadRoominfo();
            ReadGameMode();
        }

        /// <summary>
        /// 保存到本地
        /// </summary>
        public void SaveToLocalFile(int id, ushort count, sbyte[] content)
        {

            // Unknown IDs map to an empty path, and nothing is written for them.
            String strFullPath = GetFilePathByID(id);
            if (strFullPath.Length <= 0)
            {
                return;
            }
            FileStream fileStrem = null;
            try
            {
                // Only the first count bytes are kept. BlockCopy copies raw bytes, so an sbyte of
                // -1 becomes the byte 255.
                byte[] contentByte = new byte[count];
                Buffer.BlockCopy(content, 0, contentByte, 0, count);
                // FileMode.Create truncates any existing file before the new content is written.
                fileStrem = new FileStream(strFullPath, FileMode.Create);
                fileStrem.Write(contentByte, 0, count);
            }
            catch (System.Exception)
            {
                // Write failures propagate to the caller after the finally block closes the
                // stream.
                throw;
            }
            finally
            {
                if (fileStrem != null)
                {
                    fileStrem.Close();
                }
            }
        }

        /// <summary>
        /// 根据文件名加载本地文件
        /// </summary>
        private void ReadLocalFile(int id)
        {
            // IDs other than 1 and 3 are ignored.
            switch(id)
            {
                case 1:
                    ReadRoominfo();
                    break;
                case 3:
                    ReadGameMode();
                    break;
            }
        }
        /// <summary>
        /// 获取文件全名
        /// </summary>
        /// <returns>The full name.</returns>
        private String GetFilePathByID(int id)
        {
            String strRes = string.Empty;

            switch (id)
            {
                case 1:
                    strRes = roominfoPath;
                    break;
                case 3:
                    strRes = gameModePath;
                    break;
            }

            return strRes;
        }
        /// <summary>
        /// 读取RoomInfo.ini
        /// </summary>
        public void ReadRoominfo()
        {
            // The list is cleared first, so a missing or unreadable file leaves it empty, and
            // IsInRoomInfo then accepts every scene.
            RoolItemList.Clear();
            FileStream fileStrem = null;
            try
            {
                // FileMode.Open throws when the file is absent; the catch below turns that into an
                // empty list.
                fileStrem = new FileStream(roominfoPath, FileMode.Open);

                if (fileStrem != null)
                {
                    StreamReader reader = new StreamReader(fileStrem);
                    while (reader.Peek() != -1)
                    {
                        String line = reader.ReadLine();
                        // Lines starting with '#' are comments.
                        if (line.StartsWith("#"))
                        {
                            continue;
                        }

                        string regPattern = "\\s+";
                        Regex regManager = new Regex(regPattern);
                        // The line is split on runs of whitespace, so an empty line yields a
                        // single element and is skipped by the length check.
                        string[] split = regManager.Split(line);
                        // For example, the line "1 2 1001" gives shSvrID 1, shRoomID 2 and
                        // nSceneID 1001; any columns after the third are ignored.
                        if (split.Length >= 3)
                        {
                            var item = new RoomItem();
                            item.shSvrID = Int16.Parse(split[0]);
                            item.shRoomID = Int16.Parse(split[1]);
                            item.nSceneID = Int32.Parse(split[2]);

                            RoolItemList.Add(item);

                        }
                    }
                    
                }
            }
            catch (Exception)
            {

                // A parse error ends reading silently; rows added before the error stay in the
                // list.
                return;
            }
            finally
            {
                if (fileStrem != null)
                {
                    fileStrem.Close();
                }
            }
        }

        public bool IsInRoomInfo(int nSceneID)
        {
            // An empty list means no room data was loaded, and every scene is then treated as
            // allowed.
            if (RoolItemList.Count == 0)
            {
                return true;
            }

            for (int i = 0; i < RoolItemList.Count; i++)
            {
                RoomItem Item = RoolItemList[i];
                if (Item.nSceneID == nSceneID)
                {
                    return true;
                }                
            }
            return false;
        } 

        /// <summary>
        /// 读取GmameMode.ini配置文件
        /// </summary>
        public void ReadGameMode()
        {
            // Four mode states are reset to 2 before reading; the Hundren mode fields and all
            // order fields keep their previous values unless the file sets them.
            gameModeCfg.byClassicModeState = 2;
            gameModeCfg.byRelaxModeState = 2;
            gameModeCfg.byBlackJackModeState = 2;
            gameModeCfg.byStuffyBrandModeState = 2;
            FileStream fileStrem = null;
            try
            {
                fileStrem = new FileStream(gameModePath, FileMode.Open);

                if (fileStrem != null)
                {
                    StreamReader reader = new StreamReader(fileStrem);
                    while (reader.Peek() != -1)
                    {
                        String line = reader.ReadLine();
                        if (line.StartsWith("#"))
                        {
                            continue;
                        }

                        string regPattern = "\\s+";
                        Regex regManager = new Regex(regPattern);
                        string[] split = regManager.Split(line);
                        // Rows with fewer than three columns are skipped rather than treated as
                        // errors.
                        if (split.Length < 3)
                        {
                            continue;
                        }

                        // The first column selects a mode from 1 to 5, and other values are
                        // ignored. For example, "3 1 2" sets the BlackJack state to 1 and its
                        // order to 2.
                        int gameMode = Int16.Parse(split[0]);
                        if (gameMode == 1)
                        {
                            gameModeCfg.byClassicModeState = Byte.Parse(split[1]);
                            gameModeCfg.byClassicModeOrder = Byte.Parse(split[2]);
                        }
                        else if (gameMode == 2)
                        {
                            gameModeCfg.byRelaxModeState = Byte.Parse(split[1]);
                            gameModeCfg.byRelaxModeOrder = Byte.Parse(split[2]);
                        }
                        else if (gameMode == 3)
                        {
                            gameModeCfg.byBlackJackModeState = Byte.Parse(split[1]);
                            gameModeCfg.byBlackJackModeOrder = Byte.Parse(split[2]);
                        }
                        else if (gameMode == 4)
                        {
                            gameModeCfg.byHundrenModeState = Byte.Parse(split[1]);
                            gameModeCfg.byHundrenModeOrder = Byte.Parse(split[2]);
                        }
                        else if (gameMode == 5)
                        {
                            gameModeCfg.byStuffyBrandModeState = Byte.Parse(split[1]);
                            gameModeCfg.byStuffyBrandModeOrder = Byte.Parse(split[2]);
                        }
                    }

                }
            }
            catch (Exception)
            {

                // A parse error stops reading silently; fields already set keep their new values.
                return;
            }
            finally
            {
                if (fileStrem != null)
                {
                    fileStrem.Close();
                }
            }
        }
    }

  }
