/*
 * Data handlers for the making window: they reset the boss-creation view, fill item slots from a
 * server buffer, react to free-quality changes and show the result of equipment creation. Each
 * handler checks MainFrame.mProgram or the message contents, then writes into NewActionItem,
 * IconSucc and the layer transforms. ShowCreateBoss2 stores a type and calls HideCreateBoss2,
 * which clears the fight data, destroys the child objects of three layers and sets the making mode
 * back to ready.
 */
using UnityEngine;


public partial class UIWindow_Making : CommonWindowBase,IUIWindow
{
    #region DATA
    #region 显示信息
    /// <summary>
    /// 显示过程播放
    /// </summary>
    public void ShowCreateBoss2(int typeId)
    {
        // Only the two making game types act. HideCreateBoss2 ends by setting MakingType back to
        // 0, so the stored typeId does not last past this call.
        switch (MainFrame.mProgram)
        {
            case MainFrame.enGameType.GT_Making:
            case MainFrame.enGameType.GT_MakingEquipment:
                MakingType = typeId;
                HideCreateBoss2();
                break;
            default:
                break;
        }

    }
    #endregion

    #region 隐藏
    public void HideCreateBoss2()
    {
        NewActionItem.enabled = true;
        DeleteActionItem.enabled = true;
        CleanFightParam(ref DTParam);

        uiTopWin.enabled = false;
        IconSucc.OnFefreshNumMakingEnd();
        IconSucc.OnFefreshNumCanCreate();
        HideFairyRefresh2();

        if (null != MakingIconLayer &&
            0 < MakingIconLayer.childCount)
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
            // inside the loop and every child is visited.
            for (int i = 0; i < MakingIconLayer.childCount; i++)
            {
                Destroy(MakingIconLayer.GetChild(i).gameObject);
            }
        }

        if (null != BossFightLayer &&
            0 < BossFightLayer.childCount)
        {
            for (int i = 0; i < BossFightLayer.childCount; i++)
            {
                Destroy(BossFightLayer.GetChild(i).gameObject);
            }
        }

        if (null != MVPLayer &&
            0 < MVPLayer.childCount)
        {
            for (int i = 0; i < MVPLayer.childCount; i++)
            {
                Destroy(MVPLayer.GetChild(i).gameObject);
            }
        }

        MakingType = 0;
        // Resets the shared static making mode, so any code reading TF_BOSS_MODE.gMakingMode sees
        // ready.
        TF_BOSS_MODE.gMakingMode = TF_BOSS_MODE.TF_MAKING_MODE.TF_MODE_READY;
        mUIWindow_CreateBoss2 = null;
    }
    #endregion

    #region  动画入口

    #endregion

    #region 显示
    /// <summary>
    /// Passed by ref, so setting initCount changes the caller's variable even if DT_FIGHT_PARAM is
    /// a struct; the four lists are emptied in place, not replaced.
    /// </summary>
    public void CleanFightParam(ref TF_BOSS_MODE.DT_FIGHT_PARAM DTParam)
    {
        DTParam.initCount = 0;
        DTParam.leftFight.Clear();
        DTParam.rightFight.Clear();
        DTParam.leftFightIds.Clear();
        DTParam.rightFightIds.Clear();
    }
    #endregion

    #endregion

    #region 接口
    /// <summary>
    /// 初始化界面参数
    /// </summary>
    /// <param name="attrBytes"></param>
    public void OnInitItem(byte[] attrBytes)
    {
        // Seven making-related game types load item slots, and GT_Cook only resets the cook timer.
        // The default label's position before GT_Cook has no effect in C#, and any other type is
        // logged as an error.
        switch (MainFrame.mProgram)
        {
            case MainFrame.enGameType.GT_Making:
            case MainFrame.enGameType.GT_MakingEquipment:
            case MainFrame.enGameType.GT_Forge:
            case MainFrame.enGameType.GT_Chip:
            case MainFrame.enGameType.GT_MakingEquipmentEvil:
            case MainFrame.enGameType.GT_ForgeAll:
            case MainFrame.enGameType.GT_BossMVP:
                {
                    if (CEntryCreateManager.Instance() != null)
                    {
                        CEntryCreateManager.Instance().OnInitItem(attrBytes, ref mItemBottomTmp);

                        // count decides the slot layout: 1 fills slot 0, while 2 puts the first
                        // item in slot mItemBottomTmp.SrouceID and the second in slot 2. Any other
                        // count fills nothing, but the responses are still reset and the window is
                        // still shown.
                        int count = CEntryCreateManager.Instance().getCount();
                        PBCreateItemInitItemRes initRES = CEntryCreateManager.Instance().GetInitRES();
                        if (count == 1)
                        {
                            NewActionItem.SetGUID(0, initRES.mCreateItems[0].nID);
                            NewActionItem.SetItem(0, initRES.mCreateItems[0]);
                            NewActionItem.CheckRate();
                        }
                        else if (count == 2)
                        {
                            NewActionItem.SetGUID(mItemBottomTmp.SrouceID, initRES.mCreateItems[0].nID);
                            NewActionItem.SetItem(mItemBottomTmp.SrouceID, initRES.mCreateItems[0]);
                            NewActionItem.SetGUID(2, initRES.mCreateItems[1].nID);
                            NewActionItem.SetItem(2, initRES.mCreateItems[1]);
                            NewActionItem.CheckRate();
                        }

                        // The init response is reset only after the copies above have read its
                        // items out of initRES.
                        CEntryCreateManager.Instance().ResetInitRES();
                        CEntryCreateManager.Instance().ResetPickItem();

                        Show();
                        for (int i = 0; i < count; i++)
                        {
                            // Logs each slot up to count, printing NULL for an empty one.
                            string error_log = NewActionItem.mItemInfo[i] != null ? NewActionItem.mItemInfo[i].itemInfo.szName : "NULL";
                            ColorLogInfo(LogColor.orange, "物品[" + i + "]Fill," + error_log);
                        }
                    }
                    else
                    {
                        Debug.LogError("CEntryCreateManager.Instance()=NULL");
                    }
                }
                break;
            default:
                {
                    Debug.LogError("MainFrame.mProgram=NULL");
                }
                break;
            case MainFrame.enGameType.GT_Cook:
                CEntryCookManager.Instance().ResetCookTimer();
                break;
        }
    }
    /// <summary>
    /// 免费品质
    /// </summary>
    /// <param name="attrBytes"></param>
    public void OnFreeQualityChange(byte[] attrBytes)
    {
        PBFreeQualityInfo msg = TCommon.getPbObject<PBFreeQualityInfo>(attrBytes);
        int value;
        // A failed parse leaves value at 0. Only 1 keeps free quality at 1 and rechecks the rate;
        // every other value, including 0 and unparsable text, stores 2. Example: "3" stores 2 and,
        // being non-zero, still pushes the item string, while "x" stores 2 and pushes nothing.
        int.TryParse(msg.mCurCount, out value);
        if (NewActionItem.mItemInfo[msg.index] != null)
        {
            if (value == 1)
            {
                NewActionItem.mItemInfo[msg.index].iFreeQuility = value;
                NewActionItem.CheckRate();
            }
            else
            {
                NewActionItem.mItemInfo[msg.index].iFreeQuility = 2;
            }

            int Quality = NACheckItemQuality(NewActionItem.mItemInfo[msg.index].itemInfo.iQualityID, NewActionItem.mItemInfo[msg.index].iFreeQuility);
            ColorLogInfo(LogColor.red,
                 "貌似免费铸造品质变化：index=" + msg.index + ",mFreeQuality=" + NewActionItem.mItemInfo[msg.index].iFreeQuility +
                 " / NBquality=" + NewActionItem.mItemInfo[msg.index].itemInfo.iQualityID + " / " + Quality);
            IconSucc.CheckSuccQua(Quality);
            if (0 != value &&
                null != PetString)
            {
                PetString.putItemString(NewActionItem.mItemInfo[msg.index]);
            }
        }
        else
        {
            Debug.LogError(msg.index + ",NewActionItem.mItemInfo[msg.index] = NULL");
        }

    }

    /// <summary>
    /// 铸造数据返回
    /// </summary>
    /// <param name="attrBytes"></param>
    public void CreateEquipmentRes(byte[] attrBytes)
    {
        PBCreateEquipmentRes mCreateEquipmentRES = TCommon.getPbObject<PBCreateEquipmentRes>(attrBytes);
        MyDream.INPUT_DATA mINPUT_DATA = new MyDream.INPUT_DATA();
        CItem mItem = ScriptableObject.CreateInstance<CItem>();
        mItem = new CItem(mCreateEquipmentRES.mItem);

        // The growth level comes from the second option if it is positive, otherwise from the
        // third, otherwise none is added. Example: FreshAge 10, second 0 and third 3 give mFresAge
        // 13.
        if(mCreateEquipmentRES.mSecondOption.mKeyValue[(int)MyDream.EmUserData.MUD_AttributeGrowthLevel] > 0 )
        {
            mINPUT_DATA.mFresAge = mCreateEquipmentRES.FreshAge + mCreateEquipmentRES.mSecondOption.mKeyValue[(int)MyDream.EmUserData.MUD_AttributeGrowthLevel];
        }
        else if (mCreateEquipmentRES.mThirdOption.mKeyValue[(int)MyDream.EmUserData.MUD_AttributeGrowthLevel] > 0)
        {
            mINPUT_DATA.mFresAge = mCreateEquipmentRES.FreshAge + mCreateEquipmentRES.mThirdOption.mKeyValue[(int)MyDream.EmUserData.MUD_AttributeGrowthLevel];
        }
        else
        {
            mINPUT_DATA.mFresAge = mCreateEquipmentRES.FreshAge;
        }
        mINPUT_DATA = mItemOutput.GetAttribute(mINPUT_DATA) as MyDream.INPUT_DATA;
        string szReult = mItemOutput.GetStringFormat(mINPUT_DATA, ECColor.cItemBlue, false);

        // Only the first entry of mItems is shown, together with the formatted attribute text.
        ShowNotificationMsg.AddItem3(mCreateEquipmentRES.mItems[0], szReult);
    }
    #endregion
}
