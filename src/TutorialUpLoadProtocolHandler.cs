/*
 * Handles the client-common-store reply that carries tutorial progress. On success, the server's
 * ullFreshmanData replaces GameInfo.tutorState. When the bit with value 32 is clear, the tutorial
 * is shown at once on HomeScene or flagged through ShowTutorial elsewhere; null replies and
 * failures are ignored.
 */
using System;
using pocket.tencent.com;
using Pocket;
using UnityEngine;

internal class TutorialUpLoadProtocolHandler : GameSvrProtocol<CReqClientCommonStore, CRspClientCommonStore>
{
    public static int id = 19981;

    protected override byte msgTargetType
    {
        get
        {
            return 199;
        }
    }

    protected override int bufferSize
    {
        get
        {
            return 1*1024;
        }
    }

    public override int GetID()
    {
        return TutorialUpLoadProtocolHandler.id;
    }
    protected override void OnRecv(CRspClientCommonStore respone)
    {
        if (respone == null)
        {
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====" + respone.GetType() + ",result number: " + respone.stCClientCommonData.ullFreshmanData + " respone.iResult:"+ respone.iResult);
        
        if (respone.iResult == 0)		//success
        {
            GameInfo.Instance().tutorState = respone.stCClientCommonData.ullFreshmanData;
            Log.D(ELogTag.Tutorial, "SyncTutor TutorialUpLoadProtocolHandler GameInfo.Instance().tutorState:{0}", GameInfo.Instance().tutorState);

            // For example, tutorState 31 has that bit clear and enters this branch, while 33 has
            // it set and skips it.
            if ((GameInfo.Instance().tutorState & 32) == 0)
            {
                // On HomeScene the entry is shown immediately and ShowTutorial and
                // IsNewRegisterPlayer are cleared; in any other scene only ShowTutorial is set to
                // true for other code to act on.
                if (Application.loadedLevelName.Equals("HomeScene"))
                {
                    GameInfo.Instance().HasTutorial = true;
                    TutorialManager.GetInstance().ShowTutorialEntry();
                    GameInfo.Instance().IsNewRegisterPlayer = false;
                    GameInfo.Instance().ShowTutorial = false;
                }
                else
                {
                    GameInfo.Instance().ShowTutorial = true;
                }
            }
            
        }
    }
}
