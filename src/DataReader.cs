/*
 * Serves as one shared entry point to the game's data models, which live in a Pocket3DContext
 * found on the GlobalObject scene object when the single instance is first created. Most getters
 * look a model up in that context by its interface and cast it to the concrete class, and several
 * keep the first non-null result in a field. On top of the models it builds filtered and sorted
 * quest lists and answers checks for claimable quests, achievements and accumulated-login rewards.
 * It also sends bankruptcy-claim and player-profile requests through GameSvrLogic, whose replies
 * arrive in callbacks, and shows pending notices from its two public fields.
 */
using UnityEngine;
using System;
using Pocket;
using System.Collections.Generic;
using pocket.tencent.com;
using com.tencent.branevik.happy28;

/// <summary>
/// Holds no data of its own beyond lazily cached model references, a request guard and two notice
/// fields; all game data is read from models in PocketContext.
/// </summary>
public class DataReader
{
    /// <summary>
    /// Set once in the constructor and used by every model lookup, so the GlobalObject with its
    /// Pocket3DProjectRoot must exist before the first GetInstance call.
    /// </summary>
    private Pocket3DContext PocketContext;
    /// <summary>
    /// Shared by GetPocketPlayerInfo, GetPlayerModel, ApplyBroken and CantBrokenAndGetMoreMoney,
    /// each of which fills it on first use if it is still null.
    /// </summary>
    private PlayerModel playerMode;
    private FreeGiftModel _freeGiftModel;
    private Luck25Model _luck25Model;
    private BJackModel _bjackModel;
    private HundredModel _hundredModel;
    private StuffyBrandModel _stuffyBrandModel;
    private RankModel _rankModel;
    private TitleStoreModel _titleStoreModel;
    /// <summary>
    /// Filled lazily by the profile methods; while the context has no profile model they return
    /// early or return null.
    /// </summary>
    private PlayerProfileModel playerProfileModel;

    /// <summary>
    /// A non-empty value is shown once by ProcessImportantNotice, which then resets it to empty.
    /// </summary>
    public string noticeToShow = string.Empty;
    /// <summary>
    /// When true, ProcessImportantNotice shows the restart dialog and clears the flag before
    /// showing it.
    /// </summary>
    public bool showRestartNotice = false;

    /// <summary>
    /// Private so instances come only from GetInstance; the Find call runs once, on first access.
    /// </summary>
    private DataReader()
    {
        PocketContext = UnityEngine.GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context as Pocket3DContext;
    }

    private static DataReader _instance;
    private static object _lockHelper = new object();
    /// <summary>
    /// Double-checked locking: the outer null test skips the lock once the instance exists, and the
    /// inner test stops two threads that both passed the outer test from building two instances.
    /// </summary>
    public static DataReader GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new DataReader();
                }
            }
        }
        return _instance;
    }

    /// <summary>
    /// Caches only a non-null result, so a lookup made before the model is registered is simply
    /// retried on the next call.
    /// </summary>
    public TitleStoreModel GetTitleStoreModel()
    {
        if (_titleStoreModel == null)
        {
            _titleStoreModel = PocketContext.GetComponent<ITitleStoreModel>() as TitleStoreModel;
        }
        return _titleStoreModel;
    }

    /// <summary>
    /// Reads PlayerPocketInfo straight off the cached model, so it relies on the context already
    /// holding a player model.
    /// </summary>
    public CPocketPlayerInfo GetPocketPlayerInfo()
    {
        if (playerMode == null)
        {
            playerMode = PocketContext.GetComponent<IPlayerModel>() as PlayerModel;
        }

        return playerMode.PlayerPocketInfo;
    }

    public PlayerModel GetPlayerModel()
    {
        if (playerMode == null)
        {
            playerMode = PocketContext.GetComponent<IPlayerModel>() as PlayerModel;
        }

        return playerMode;
    }

    public RankModel GetRankModel()
    {
        if (_rankModel == null)
        {
            _rankModel = PocketContext.GetComponent<IRankModel>() as RankModel;
        }

        return _rankModel;
    }

    bool isApplying = false;
    /// <summary>
    /// Returns true as soon as a claim request is sent, not when the reward arrives. It returns
    /// false when no claims are left, when the number config with ID 1 is missing, when coins are
    /// not below that config's value, or while an earlier request is still pending.
    /// </summary>
    public bool ApplyBroken()
    {
        if (playerMode == null)
        {
            playerMode = PocketContext.GetComponent<IPlayerModel>() as PlayerModel;
        }
        if (playerMode.BrokenLeft <= 0)
            return false;

        TNumberCfg cfg = ConfigManager.GetInstance().GetConfig<TNumberCfg>(1);
        if (cfg != null && playerMode.PlayerPocketInfo.llCoin64 < cfg.Value && !isApplying)
        {
            // Raised before the request and lowered only in the response callback, so repeated
            // calls while waiting for the server send nothing and return false.
            isApplying = true;
            // Passes the remaining claim count with the request; the callback ignores the response
            // payload and only lowers the guard.
            GameSvrLogic.Instance().GetClaimRewardRequest(GameInfo.Instance().Uin, Pocket.EnumClaimRewardType.ECRT_DAILY_BANKRUPT, playerMode.BrokenLeft,
                (Pocket.CRspClaimRewardPara para) =>
                {
                    isApplying = false;
                });
            return true;
        }
        return false;

    }

    /// <summary>
    /// True only when all three hold: the number config with ID 1 exists, coins are below its
    /// value, and no claims are left. That is the case where ApplyBroken cannot help.
    /// </summary>
    public bool CantBrokenAndGetMoreMoney()
    {
        if (playerMode == null)
        {
            playerMode = PocketContext.GetComponent<IPlayerModel>() as PlayerModel;
        }

        TNumberCfg cfg = ConfigManager.GetInstance().GetConfig<TNumberCfg>(1);
        if (cfg != null && playerMode.PlayerPocketInfo.llCoin64 < cfg.Value && playerMode.BrokenLeft <= 0)
            return true;

        return false;
    }

    /// <summary>
    /// Builds a new list on each call, so callers may change it freely; it comes back empty when
    /// the item model or its store is missing.
    /// </summary>
    public List<CItemStoreElement> GetStoreItemsByType(ITEM_TYPE type)
    {
        List<CItemStoreElement> storeList = new List<CItemStoreElement>();
        ItemModel itemModel = PocketContext.GetComponent<IItemModel>() as ItemModel;
        if (itemModel != null && itemModel.ItemStore != null)
        {
            // Only the first wCount entries of astArray count as stored items; later slots are
            // ignored.
            for (int i = 0; i < itemModel.ItemStore.wCount; ++i)
            {
                CItemStoreElement itemInfo = itemModel.ItemStore.astArray[i];
                TItemInfoCfg itemCfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(itemInfo.iId);
                // Entries without an item config are skipped, because the type is taken from the
                // config's ID rather than from the store entry.
                if (itemCfg != null && IDUtil.GetItemTypeByID(itemCfg.ID) == (int)type)
                {
                    storeList.Add(itemInfo);
                }
            }
        }

        return storeList;
    }

    /// <summary>
    /// Linear search over the first wCount store entries; returns the first match, or null when
    /// nothing matches or the store is missing.
    /// </summary>
    public CItemStoreElement GetStoreItemByID(int id)
    {
        ItemModel itemModel = PocketContext.GetComponent<IItemModel>() as ItemModel;
        if (itemModel != null && itemModel.ItemStore != null)
        {
            for (int i = 0; i < itemModel.ItemStore.wCount; i++)
            {
                if (itemModel.ItemStore.astArray[i].iId == id)
                    return itemModel.ItemStore.astArray[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null when no friend model is registered; unlike the player getters, this result is
    /// not cached.
    /// </summary>
    public CCareList GetFriendList()
    {
        FriendModel model = PocketContext.GetComponent<IFriendModel>() as FriendModel;
        if (model != null)
        {
            return model.FriendList;
        }
        return null;
    }

    public IFriendModel GetFriendModel()
    {
        return PocketContext.GetComponent<IFriendModel>() as FriendModel;
    }

    /// <summary>
    /// Delivers one profile through the callback. With isForce the server is always asked;
    /// otherwise a cached profile is returned at once and the server is asked only on a cache miss.
    /// If the profile model is missing, the method returns without ever calling the callback.
    /// </summary>
    public void GetPlayerProfile(uint uin, Callback<CPlayerBaseState> callback, bool isForce = false)
    {
        // Default value handed to the callback when the server reply fails or holds no usable
        // entry, so the callback never gets null from this method.
        CPlayerBaseState profile = new CPlayerBaseState();
        List<uint> uins = new List<uint>();

        if (playerProfileModel == null)
        {
            playerProfileModel = PocketContext.GetComponent<IPlayerProfileModel>() as PlayerProfileModel;
        }
        if (playerProfileModel == null)
        {
            return;
        }

        if (isForce)
        {
            uins.Add(uin);
            GameSvrLogic.Instance().GetPlayerProfile(GameInfo.Instance().Uin, uins, (CRspQueryPlayerBaseStatePara response) =>
            {
                // A null reply or a non-zero iResult falls through and reports the empty default
                // profile.
                if (response != null && response.iResult == 0)
                {
                    for (int i = 0; i < response.iCount; i++)
                    {
                        if (response.astPlayerInfoList[i] != null)
                        {
                            // Looks up by the requested uin, not by the uin in the reply, to
                            // decide between updating an existing cache entry and adding a new
                            // one.
                            CPlayerBaseState temp = playerProfileModel.GetPlayerProfileByUin(uin);
                            if (temp != null)
                            {
                                playerProfileModel.SetProfile(response.astPlayerInfoList[i]);
                                // Both the old cached object and the new reply object hand their
                                // nickname to InfoCache by ref, so any change InfoCache makes is
                                // written into those objects.
                                InfoCache.Instance().HandleCacheNickName(uin, ref temp.szNick);
                                InfoCache.Instance().HandleCacheNickName(uin, ref response.astPlayerInfoList[i].szNick);
                            }
                            else
                            {
                                playerProfileModel.AddProfile(response.astPlayerInfoList[i]);
                            }
                            // If the reply holds several entries, the last non-null one is the one
                            // reported.
                            profile = response.astPlayerInfoList[i];
                        }
                    }
                }
                callback(profile);
            });
        }
        else
        {
            // When the cache has the profile, uins stays empty and the callback below runs
            // synchronously, before this method returns.
            CPlayerBaseState tempProfile = playerProfileModel.GetPlayerProfileByUin(uin);
            if (tempProfile != null)
            {
                profile = tempProfile;
            }
            else
            {
                uins.Add(uin);
            }
            // Example: a cache hit leaves uins at count 0, so no request is made; a miss adds the
            // one uin and sends a request for it.
            if (uins.Count > 0)
            {
                GameSvrLogic.Instance().GetPlayerProfile(GameInfo.Instance().Uin, uins, (CRspQueryPlayerBaseStatePara response) =>
                {
                    if (response != null && response.iResult == 0)
                    {
                        for (int i = 0; i < response.iCount; i++)
                        {
                            // Every reply entry is handled with the requested uin, since only one
                            // uin was asked for.
                            InfoCache.Instance().HandleCacheNickName(uin, ref response.astPlayerInfoList[i].szNick);
                            playerProfileModel.AddProfile(response.astPlayerInfoList[i]);
                            profile = response.astPlayerInfoList[i];
                        }
                    }
                    callback(profile);
                });
            }
            else
            {
                callback(profile);
            }
        }
    }

    /// <summary>
    /// Batch form that calls back with a dictionary keyed by uin. A null or empty list, or a
    /// missing profile model, returns without calling the callback. With isForce all uins are
    /// fetched; otherwise cached profiles go into the result at once and only the missing ones are
    /// requested.
    /// </summary>
    public void GetPlayerProfile(List<uint> uins, Callback<Dictionary<uint, CPlayerBaseState>> callback, bool isForce = false)
    {
        if (uins == null || uins.Count == 0)
            return;

        Dictionary<uint, CPlayerBaseState> result = new Dictionary<uint, CPlayerBaseState>();

        if (playerProfileModel == null)
        {
            playerProfileModel = PocketContext.GetComponent<IPlayerProfileModel>() as PlayerProfileModel;
        }
        if (playerProfileModel == null)
        {
            return;
        }

        if (isForce)
        {
            GameSvrLogic.Instance().GetPlayerProfile(GameInfo.Instance().Uin, uins, (CRspQueryPlayerBaseStatePara response) =>
            {
                if (response != null && response.iResult == 0)
                {
                    for (int i = 0; i < response.iCount; i++)
                    {
                        if (response.astPlayerInfoList[i] != null)
                        {
                            // Keys come from the reply's 64-bit uin cast to uint, so the
                            // dictionary may hold only the uins the server answered, under the
                            // server's value.
                            uint uin = (uint)response.astPlayerInfoList[i].ullUin;
                            CPlayerBaseState temp = playerProfileModel.GetPlayerProfileByUin(uin);
                            if (temp != null)
                            {
                                playerProfileModel.SetProfile(response.astPlayerInfoList[i]);
                                InfoCache.Instance().HandleCacheNickName(uin, ref temp.szNick);
                                InfoCache.Instance().HandleCacheNickName(uin, ref response.astPlayerInfoList[i].szNick);
                            }
                            else
                            {
                                playerProfileModel.AddProfile(response.astPlayerInfoList[i]);
                            }
                            // Assigning by index lets a repeated uin in the reply overwrite the
                            // earlier entry instead of throwing.
                            result[uin] = response.astPlayerInfoList[i];
                        }
                    }
                }
                callback(result);
            });
        }
        else
        {
            // Collects cache misses without repeats. Example: with uins {5, 7, 5} and only 7
            // cached, the result gets 7 and listUins becomes {5}.
            List<uint> listUins = new List<uint>();
            for (int i = 0; i < uins.Count; ++i)
            {
                CPlayerBaseState profile = playerProfileModel.GetPlayerProfileByUin(uins[i]);
                if (profile != null)
                {
                    result[uins[i]] = profile;
                }
                else
                {
                    if (!listUins.Contains(uins[i]))
                    {
                        listUins.Add(uins[i]);
                    }
                }
            }
            // When every uin was cached the callback runs synchronously with the full result;
            // otherwise it runs once the server replies, holding both cached and fetched entries.
            if (listUins.Count > 0)
            {
                GameSvrLogic.Instance().GetPlayerProfile(GameInfo.Instance().Uin, listUins, (CRspQueryPlayerBaseStatePara response) =>
                {
                    if (response != null && response.iResult == 0)
                    {
                        for (int i = 0; i < response.iCount; i++)
                        {
                            if (response.astPlayerInfoList[i] != null)
                            {
                                uint uin = (uint)response.astPlayerInfoList[i].ullUin;
                                InfoCache.Instance().HandleCacheNickName(uin, ref response.astPlayerInfoList[i].szNick);
                                playerProfileModel.AddProfile(response.astPlayerInfoList[i]);
                                result[uin] = response.astPlayerInfoList[i];
                            }
                        }
                    }
                    callback(result);
                });
            }
            else
            {
                callback(result);
            }
        }
    }

    /// <summary>
    /// Cache-only lookup with no server request; returns null when the model or the profile is
    /// absent.
    /// </summary>
    public CPlayerBaseState GetPlayerProfileByUin(uint uin)
    {
        if (playerProfileModel == null)
        {
            playerProfileModel = PocketContext.GetComponent<IPlayerProfileModel>() as PlayerProfileModel;
        }
        if (playerProfileModel != null)
        {
            return playerProfileModel.GetPlayerProfileByUin(uin);
        }
        return null;
    }

    /// <summary>
    /// Picks the source list by task type, then filters it by scene and group and sorts it. The
    /// source methods return null when the quest model is missing, and that null is passed back
    /// unchanged; an unknown task type gives an empty list.
    /// </summary>
    public List<CQuestInfoDetail> GetUnFinishList(TaskTypeEnum taskType, TaskSceneType sceneType)
    {
        List<CQuestInfoDetail> result = null;
        switch (taskType)
        {
            case TaskTypeEnum.DAILY:
                result = GetDailyQuestUnFinishList();
                if (result != null)
                {
                    FilterTask(result, sceneType);
                    result.Sort(SortQuestUnFinishList);
                }
                break;
            case TaskTypeEnum.WEEKLY:
                result = GetWeeklyQuestUnFinishList();
                if (result != null)
                {
                    FilterTask(result, sceneType);
                    result.Sort(SortQuestUnFinishList);
                }
                break;
            case TaskTypeEnum.GROWN:
                result = GetPrimaryQuestUnFinishList();
                if (result != null)
                {
                    FilterTask(result, sceneType);
                    result.Sort(SortQuestUnFinishList);
                }
                break;
            case TaskTypeEnum.ACTIVITY:
                result = GetActivityQuestUnFinishList();
                if (result != null)
                {
                    FilterTask(result, sceneType);
                    // Activity quests use their own comparer, which ranks finished quests lower;
                    // the other types use the shared comparer.
                    result.Sort(SortActivityQuestUnFinishList);
                }
                break;
            default:
                result = new List<CQuestInfoDetail>();
                break;
        }
        return result;
    }

    /// <summary>
    /// Rewrites the list in place. Quests with no config or a non-matching scene are dropped, and
    /// the rest are grouped by config GroupID. Group 0 keeps all its quests; every other group
    /// keeps only its lowest quest ID. Example: IDs 101 (group 0), 205 and 203 (both group 3)
    /// become 101 and 203.
    /// </summary>
    private void FilterTask(List<CQuestInfoDetail> list, TaskSceneType sceneType)
    {
        Dictionary<int, List<CQuestInfoDetail>> dict = new Dictionary<int, List<CQuestInfoDetail>>();

        for (int x = 0; x < list.Count; x++)
        {
            var quest = ConfigManager.GetInstance().GetConfig<TQuestCfg>(list[x].iQuestID);
            if (quest == null || !CheckSceneType(sceneType, (TaskSceneType)quest.SceneType))
            {
                continue;
            }

            List<CQuestInfoDetail> SingleGroupList = null;
            if (!dict.TryGetValue(quest.GroupID, out SingleGroupList))
            {
                SingleGroupList = new List<CQuestInfoDetail>();
                dict.Add(quest.GroupID, SingleGroupList);
            }
            SingleGroupList.Add(list[x]);
        }

        // Clearing the caller's list is why callers pass a copy when the source must stay intact,
        // as HasAchieveToLight does.
        list.Clear();
        // Output order follows the dictionary's enumeration rather than the input order, so
        // callers that need an order sort afterwards.
        foreach (var kvPair in dict)
        {
            List<CQuestInfoDetail> SingleGroupList = kvPair.Value;
            if (kvPair.Key == 0)
            {
                list.AddRange(SingleGroupList);
                continue;
            }
            if (SingleGroupList.Count > 0)
            {
                SingleGroupList.Sort(SortQuestGroupList);
                list.Add(SingleGroupList[0]);
            }
        }
    }

    /// <summary>
    /// Ascending quest ID, used to choose the lowest-ID quest of a group.
    /// </summary>
    private int SortQuestGroupList(CQuestInfoDetail x, CQuestInfoDetail y)
    {
        if (x.iQuestID < y.iQuestID)
        {
            return -1;
        }
        else if (x.iQuestID > y.iQuestID)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Common on either side always matches. Each Any value matches a whole range of the calling
    /// scene, which relies on the enum listing those scenes next to each other between the named
    /// bounds; otherwise only an exact match passes.
    /// </summary>
    private bool CheckSceneType(TaskSceneType callType, TaskSceneType taskType)
    {
        if (callType == TaskSceneType.Common || taskType == TaskSceneType.Common)
        {
            return true;
        }
        if (taskType == TaskSceneType.ClassicAny && callType >= TaskSceneType.QuestLobby && callType <= TaskSceneType.EFTimes)
        {
            return true;
        }
        if (taskType == TaskSceneType.LeisureAny && callType >= TaskSceneType.LeisureQuestLobby && callType <= TaskSceneType.LeisureEFTimes)
        {
            return true;
        }
        if (taskType == TaskSceneType.BJackAny && callType >= TaskSceneType.BJQuestLobby && callType <= TaskSceneType.BJEFTimes)
        {
            return true;
        }
        if (callType == taskType)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns every quest whose small type is 9, in any state including finished, sorted by the
    /// shared comparer; null when the quest model is missing.
    /// </summary>
    public List<CQuestInfoDetail> GetAchieveUnFinishList()
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return null;

        List<CQuestInfoDetail> result = new List<CQuestInfoDetail>();

        int length = questModel.QuestInfoList.Count;
        for (int i = 0; i < length; ++i)
        {
            if (IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == 9)
            {
                result.Add(questModel.QuestInfoList[i]);
            }
        }
        result.Sort(SortQuestUnFinishList);
        return result;
    }

    /// <summary>
    /// Type 0 means every small type. Finished quests and quests whose config is missing or fails
    /// the scene check are left out; the result is not sorted or grouped.
    /// </summary>
    public List<CQuestInfoDetail> GetUnFinishListBySmallType(int type, TaskSceneType sceneType = TaskSceneType.Common)
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return null;

        List<CQuestInfoDetail> result = new List<CQuestInfoDetail>();

        int length = questModel.QuestInfoList.Count;
        for (int i = 0; i < length; ++i)
        {
            if (type == 0 ||
                IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == type)
            {
                if (questModel.QuestInfoList[i].bQuestState != (int)Pocket.EnumQuestState.EQS_FINISHED)
                {
                    var quest = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questModel.QuestInfoList[i].iQuestID);
                    if (quest == null || !CheckSceneType(sceneType, (TaskSceneType)quest.SceneType))
                    {
                        continue;
                    }
                    result.Add(questModel.QuestInfoList[i]);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Collects small-type-1 quests that are not finished and handles the week and month card
    /// quests apart from them. Quests whose config scene type lies from EDT_LEARNING to just below
    /// EDT_END are skipped.
    /// </summary>
    public List<CQuestInfoDetail> GetDailyQuestUnFinishList()
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return null;

        CQuestInfoDetail week_card = null;
        CQuestInfoDetail month_card = null;

        List<CQuestInfoDetail> result = new List<CQuestInfoDetail>();

        int length = questModel.QuestInfoList.Count;
        for (int i = 0; i < length; ++i)
        {
            // The two card quests are held back here and added at the end only in the complete
            // state; in any other state they are left out.
            if (questModel.QuestInfoList[i].iQuestID == IDUtil.ID_QUEST_WEEK_CARD)
            {
                week_card = questModel.QuestInfoList[i];
            }
            else if (questModel.QuestInfoList[i].iQuestID == IDUtil.ID_QUEST_MONTH_CARD)
            {
                month_card = questModel.QuestInfoList[i];
            }
            else
            {
                var quest = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questModel.QuestInfoList[i].iQuestID);
                if (quest != null && quest.SceneType >= (int)Pocket.CQuestCfg.EmQuest_SceneType.EDT_LEARNING &&
                                             quest.SceneType <= (int)Pocket.CQuestCfg.EmQuest_SceneType.EDT_END - 1)
                {
                    continue;
                }
                if (IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == 1 &&
                    questModel.QuestInfoList[i].bQuestState != (int)Pocket.EnumQuestState.EQS_FINISHED)
                {
                    result.Add(questModel.QuestInfoList[i]);
                }
            }
        }

        //周卡置顶
        if (week_card != null && week_card.bQuestState == (int)Pocket.EnumQuestState.EQS_COMPLETE)
        {
            result.Insert(0, week_card);
        }

        //月卡置顶
        if (month_card != null && month_card.bQuestState == (int)Pocket.EnumQuestState.EQS_COMPLETE)
        {
            // Inserted after the week card, so when both are complete the month card ends up at
            // index 0 and the week card at index 1. When reached through GetUnFinishList, the
            // later FilterTask and Sort reorder the list, so this placement holds only for direct
            // callers.
            result.Insert(0, month_card);
        }

        return result;
    }

    /// <summary>
    /// Small type 2 and not finished; unsorted here, and GetUnFinishList sorts it after filtering.
    /// </summary>
    public List<CQuestInfoDetail> GetWeeklyQuestUnFinishList()
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return null;

        List<CQuestInfoDetail> result = new List<CQuestInfoDetail>();

        int length = questModel.QuestInfoList.Count;
        for (int i = 0; i < length; ++i)
        {
            if (IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == 2 &&
                questModel.QuestInfoList[i].bQuestState != (int)Pocket.EnumQuestState.EQS_FINISHED)
            {
                result.Add(questModel.QuestInfoList[i]);
            }
        }
        return result;
    }

    /// <summary>
    /// Small types 5 and 6 are taken in every state, finished ones included; their order is left to
    /// SortActivityQuestUnFinishList.
    /// </summary>
    public List<CQuestInfoDetail> GetActivityQuestUnFinishList()
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return null;

        List<CQuestInfoDetail> result = new List<CQuestInfoDetail>();

        int length = questModel.QuestInfoList.Count;
        for (int i = 0; i < length; ++i)
        {
            if (IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == 5 ||
                IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == 6)
            {
                result.Add(questModel.QuestInfoList[i]);
            }
        }
        return result;
    }

    /// <summary>
    /// Small type 7 and not finished; filtered and sorted by GetUnFinishList.
    /// </summary>
    public List<CQuestInfoDetail> GetPrimaryQuestUnFinishList()
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return null;

        List<CQuestInfoDetail> result = new List<CQuestInfoDetail>();

        int length = questModel.QuestInfoList.Count;
        for (int i = 0; i < length; ++i)
        {
            if (IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == 7 &&
                questModel.QuestInfoList[i].bQuestState != (int)Pocket.EnumQuestState.EQS_FINISHED)
            {
                result.Add(questModel.QuestInfoList[i]);
            }
        }
        return result;
    }

    /// <summary>
    /// Small type 10 and not finished, sorted here because no GetUnFinishList case reaches it; no
    /// scene or group filter is applied.
    /// </summary>
    public List<CQuestInfoDetail> GetWeekendQuestUnFinishList()
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return null;

        List<CQuestInfoDetail> result = new List<CQuestInfoDetail>();

        int length = questModel.QuestInfoList.Count;
        for (int i = 0; i < length; ++i)
        {
            if (IDUtil.GetItemSmallTypeByID(questModel.QuestInfoList[i].iQuestID) == 10 &&
                questModel.QuestInfoList[i].bQuestState != (int)Pocket.EnumQuestState.EQS_FINISHED)
            {
                result.Add(questModel.QuestInfoList[i]);
            }
        }
        result.Sort(SortQuestUnFinishList);
        return result;
    }

    /// <summary>
    /// Sorts by state descending, then by parsed begin time descending (later first), then by quest
    /// ID ascending. A finished quest's state is lowered by 3 before comparing, which moves it
    /// below quests whose raw state is up to three steps lower.
    /// </summary>
    private int SortActivityQuestUnFinishList(CQuestInfoDetail x, CQuestInfoDetail y)
    {
        int xState = x.bQuestState;
        int yState = y.bQuestState;
        if (x.bQuestState == (int)Pocket.EnumQuestState.EQS_FINISHED)
        {
            xState = xState - 3;
        }
        if (y.bQuestState == (int)Pocket.EnumQuestState.EQS_FINISHED)
        {
            yState = yState - 3;
        }
        if (xState > yState)
        {
            return -1;
        }
        else if (xState < yState)
        {
            return 1;
        }

        var quest_x = ConfigManager.GetInstance().GetConfig<TQuestCfg>(x.iQuestID);
        var quest_y = ConfigManager.GetInstance().GetConfig<TQuestCfg>(y.iQuestID);
        // The time comparison is skipped when either config is missing, and the quest ID then
        // decides the order.
        if (quest_x != null && quest_y != null)
        {
            int timestampx = TimeHelper.GetUTCFromTimeStr(quest_x.BeginTime);
            int timestampy = TimeHelper.GetUTCFromTimeStr(quest_y.BeginTime);            
            if (timestampx > timestampy)
            {
                return -1;
            }
            else if (timestampx < timestampy)
            {
                return 1;
            }
        }

        if (x.iQuestID < y.iQuestID)
        {
            return -1;
        }
        else if (x.iQuestID > y.iQuestID)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Sorts by state descending, then begin time descending, then quest ID ascending. If either
    /// config is missing the pair counts as equal; if either begin time fails DateTime.Parse, only
    /// the quest IDs decide.
    /// </summary>
    private int SortQuestUnFinishList(CQuestInfoDetail x, CQuestInfoDetail y)
    {
        if (x.bQuestState > y.bQuestState)
        {
            return -1;
        }
        else if (x.bQuestState < y.bQuestState)
        {
            return 1;
        }

        var quest_x = ConfigManager.GetInstance().GetConfig<TQuestCfg>(x.iQuestID);
        var quest_y = ConfigManager.GetInstance().GetConfig<TQuestCfg>(y.iQuestID);
        if (quest_x != null && quest_y != null)
        {
            try
            {
                // DateTime.Parse follows the current culture, so a string this culture cannot read
                // goes to the catch block and the ID order.
                DateTime beginX = DateTime.Parse(quest_x.BeginTime);
                DateTime beginY = DateTime.Parse(quest_y.BeginTime);
                if (beginX.Ticks > beginY.Ticks)
                {
                    return -1;
                }
                else if (beginX.Ticks < beginY.Ticks)
                {
                    return 1;
                }
                else
                {
                    if (x.iQuestID < y.iQuestID)
                    {
                        return -1;
                    }
                    else if (x.iQuestID > y.iQuestID)
                    {
                        return 1;
                    }
                }
            }
            catch
            {
                if (x.iQuestID < y.iQuestID)
                {
                    return -1;
                }
                else if (x.iQuestID > y.iQuestID)
                {
                    return 1;
                }
                return 0;
            }
        }

        return 0;
    }

    /// <summary>
    /// True when at least one quest of the given small type (0 for any) is in the complete state
    /// and is neither an achievement (small type 9) nor a title quest. The list is a fresh one from
    /// GetUnFinishListBySmallType, so FilterTask may clear and rebuild it.
    /// </summary>
    public bool HasQuestToReward(int type = 0, TaskSceneType sceneType = TaskSceneType.Common)
    {
        List<CQuestInfoDetail> list = GetInstance().GetUnFinishListBySmallType(type, sceneType);
        if (list == null)
            return false;

        // Keeps only the lowest-ID quest of each non-zero group, so a complete quest with a higher
        // ID than a not-yet-complete sibling in its group is not counted.
        FilterTask(list, sceneType);

        int count = list.Count;
        for (int i = 0; i < count; ++i)
        {
            if (list[i].bQuestState == (int)Pocket.EnumQuestState.EQS_COMPLETE &&
                IDUtil.GetItemSmallTypeByID(list[i].iQuestID) != 9 && 
                !IDUtil.QuestIsTitle(list[i].iQuestID))
            {
                if (type == 0 || type == IDUtil.GetItemSmallTypeByID(list[i].iQuestID))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when an achievement (small type 9) surviving the scene and group filter is in the
    /// complete state and either type is 0 or type equals its config Skip value.
    /// </summary>
    public bool HasAchieveToLight(int type = 0, TaskSceneType sceneType = TaskSceneType.Common)
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel == null || questModel.QuestInfoList == null)
            return false;


        // Copies the model's list because FilterTask clears and refills the list it is given;
        // passing QuestInfoList directly would empty the model.
        List<CQuestInfoDetail> list = new List<CQuestInfoDetail>();
        list.AddRange(questModel.QuestInfoList);
        FilterTask(list, sceneType);

        int count = list.Count;
        for (int i = 0; i < count; ++i)
        {
            if (list[i].bQuestState == (int)Pocket.EnumQuestState.EQS_COMPLETE &&
                IDUtil.GetItemSmallTypeByID(list[i].iQuestID) == 9)
            {
                if (type == 0 || (ConfigManager.GetInstance().GetConfig<TQuestCfg>(list[i].iQuestID) != null && 
                                                        type == ConfigManager.GetInstance().GetConfig<TQuestCfg>(list[i].iQuestID).Skip))
                {
                    return true;
                }
            }
        }
        return false;
    }    

    /// <summary>
    /// Reads the model's flag; SetLightUpActivity writes it. Both do nothing useful without a quest
    /// model, this one returning false.
    /// </summary>
    public bool NeedLightUpActivity()
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel != null)
        {
            return questModel.ExistNewAcitivityTip;
        }
        return false;
    }

    public void SetLightUpActivity(bool state)
    {
        QuestModel questModel = PocketContext.GetComponent<IQuestModel>() as QuestModel;
        if (questModel != null)
        {
            questModel.ExistNewAcitivityTip = state;
        }
    }

    /// <summary>
    /// Cached after the first non-null lookup, like the other game-model getters below.
    /// </summary>
    public FreeGiftModel GetFreeGiftModel()
    {
        if (_freeGiftModel == null)
        {
            _freeGiftModel = PocketContext.GetComponent<IFreeGiftModel>() as FreeGiftModel;
        }
        return _freeGiftModel;
    }

    //获取玩家当前某一配额值
    public int GetQuotaByID(int id)
    {
        // Returns -1 when no quota model is registered, which callers can tell apart from a real
        // quota only if quotas are never -1.
        QuotaModel model = PocketContext.GetComponent<IQuotaModel>() as QuotaModel;
        if (model != null)
        {
            return model.GetQuotaByID(id);
        }
        return -1;
    }

    //获取玩家当前某一配额值
    public int GetDayQuotaByID(int id)
    {
        // Same -1 fallback as GetQuotaByID, but reads the day quota from the model.
        QuotaModel model = PocketContext.GetComponent<IQuotaModel>() as QuotaModel;
        if (model != null)
        {
            return model.GetDayQuotaByID(id);
        }
        return -1;
    }

    /// <summary>
    /// Handles up to two pending items in one call: a text notice and a restart prompt. Each is
    /// cleared once handled, so a later call does not show it again.
    /// </summary>
    public void ProcessImportantNotice()
    {
        if (!string.IsNullOrEmpty(noticeToShow))
        {
            Transform global = GameObject.Find("GlobalObject").transform;

            Transform activityPopupUITrans = global.Find("ActivityPopupUI");
            ActivityPopupUI itemAni = null;
            // Creates the popup holder under GlobalObject on first use; later calls find it by
            // name and reuse it.
            if (activityPopupUITrans == null)
            {
                GameObject tempAni = new GameObject();
                tempAni.name = "ActivityPopupUI";
                tempAni.transform.parent = global;
                itemAni = tempAni.AddComponent<ActivityPopupUI>();
            }
            else
            {
                itemAni = activityPopupUITrans.GetComponent<ActivityPopupUI>();
            }

            if (itemAni != null)
            {
                itemAni.ShowNotice(noticeToShow);
            }
            // Cleared even when no ActivityPopupUI component was found, so a notice that could not
            // be shown is dropped.
            noticeToShow = string.Empty;
        }

        if (showRestartNotice)
        {
            // Cleared before the dialog opens, so another call while the dialog is up does not
            // stack a second one.
            showRestartNotice = false;
            MessageManager.GetInstance().Dialog(ConfigManager.GetInstance().GetLanguage("#00704"), () =>
                {
                    // 关闭游戏
                    Application.Quit();
                },
                () =>
                {
                    // do nothing
                },
                DialogMessage.CloseBtnCB.None);
        }
    }

    /// <summary>
    /// Sends one request for each of the two activities that TimeHelper reports as running; none
    /// are sent otherwise.
    /// </summary>
    public void RequestActivityAfterLogin()
    {
        if (TimeHelper.IsOnActivity((int)Pocket.EnumActivityType.EAT_ACCUM_LOGIN))
        {
            GameSvrLogic.Instance().ReqActivityInfo((int)Pocket.EnumClientActType.ECAT_ACCUM_LOGIN);
        }
        if (TimeHelper.IsOnActivity((int)Pocket.EnumActivityType.EAT_BIND_WX))
        {
            GameSvrLogic.Instance().ReqActivityInfo((int)Pocket.EnumClientActType.ECAT_BIND_WX);
        }
    }

    public ActivityModel GetActivityModel()
    {
        return PocketContext.GetComponent<IActivityModel>() as ActivityModel;
    }

    /// <summary>
    /// Counts whole days from the first login (converted to local time) to server time;
    /// TimeSpan.Days truncates, so 47 hours is 1 day. Example: with a reward limit of 7, 2 elapsed
    /// days gives 7 - 2 - 1 = 4. The result is -1 before the first login time, from the limit
    /// onward, or when data is missing.
    /// </summary>
    public int ActivityTotalLoginLeftDays()
    {
        ActivityModel model = PocketContext.GetComponent<IActivityModel>() as ActivityModel;
        if (model != null && model.AccumLoginActData != null)
        {
            TimeSpan span = TimeHelper.ServerTime() - TimeHelper.FromUnixTime(model.AccumLoginActData.dwFirstLoginTime).ToLocalTime();
            if (span.Days >= 0 && span.Days < (int)Pocket.EnumAccumLogin.EAL_REWARD_MAX_COUNT)
            {
                return ((int)Pocket.EnumAccumLogin.EAL_REWARD_MAX_COUNT - span.Days - 1);
            }
            return -1;
        }
        return -1;
    }

    public bool ActivityTotalLoginHasPirze()
    {
        ActivityModel model = PocketContext.GetComponent<IActivityModel>() as ActivityModel;
        if (model != null && model.AccumLoginActData != null)
        {
            TActivityCfg item = ConfigManager.GetInstance().GetConfig<TActivityCfg>((int)Pocket.EnumActivityType.EAT_ACCUM_LOGIN);
            if (item != null)
            {
                // Walks reward slots up to chRewardedCount; a slot is claimable when it is marked
                // 0 and the accumulated login count reaches the ExpectNum of the finish condition
                // at that index.
                for (int i = 0; i < model.AccumLoginActData.chRewardedCount; i++)
                {
                    if (model.AccumLoginActData.szRewardedList != null && 
                        model.AccumLoginActData.szRewardedList[i] == 0 && 
                        model.AccumLoginActData.chAccumLoginCount >= item.ActFinishCond[i].ExpectNum)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Active means still inside the day window and at least one reward slot is still marked 0.
    /// </summary>
    public bool IsActivityTotalLoginActive()
    {
        ActivityModel model = PocketContext.GetComponent<IActivityModel>() as ActivityModel;
        if (model != null && model.AccumLoginActData != null &&
            ActivityTotalLoginLeftDays() >= 0)
        {
            for (int i = 0; i < model.AccumLoginActData.chRewardedCount; i++)
            {
                if (model.AccumLoginActData.szRewardedList[i] == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Inside the window it gives the same answer as IsActivityTotalLoginActive. After the window
    /// closes it stays true only while some slot is still claimable, so earned rewards can still be
    /// collected.
    /// </summary>
    public bool IsActivityTotalLoginKeep()
    {
        ActivityModel model = PocketContext.GetComponent<IActivityModel>() as ActivityModel;
        if (model != null && model.AccumLoginActData != null)
        {
            if (ActivityTotalLoginLeftDays() >= 0)
            {
                for (int i = 0; i < model.AccumLoginActData.chRewardedCount; i++)
                {
                    if (model.AccumLoginActData.szRewardedList[i] == 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return ActivityTotalLoginHasPirze();
            }
        }
        return false;
    }

    /// <summary>
    /// The remaining getters each cache their model after the first non-null lookup and retry while
    /// it is missing.
    /// </summary>
    public Luck25Model GetLuck25Model()
    {
        if (_luck25Model == null)
        {
            _luck25Model = PocketContext.GetComponent<ILuck25Model>() as Luck25Model;
        }
        return _luck25Model;
    }

    public BJackModel GetBJackModel()
    {
        if (_bjackModel == null)
        {
            _bjackModel = PocketContext.GetComponent<IBJackModel>() as BJackModel;
        }
        return _bjackModel;
    }

    public HundredModel GetHundredModel()
    {
        if (_hundredModel == null)
        {
            _hundredModel = PocketContext.GetComponent<IHundredModel>() as HundredModel;
        }
        return _hundredModel;
    }

    public StuffyBrandModel GetStuffyBrandModel()
    {
        if (_stuffyBrandModel == null)
        {
            _stuffyBrandModel = PocketContext.GetComponent<IStuffyBrandModel>() as StuffyBrandModel;
        }
        return _stuffyBrandModel;
    }
}
