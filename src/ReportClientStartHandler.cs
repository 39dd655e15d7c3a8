/*
 * Handles the reply to the client start report. Its OnRecv also receives the original request and
 * an extra parameter, neither of which is used. On success, the client-side start platform is
 * copied into StartPlatform; a null reply or a failure changes nothing.
 */
using Pocket;
using UnityEngine;

internal class ReportClientStartHandler : SimpleProtocolWithPara<CReqReportClientStatPara, CRspReportClientStatPara> {
    public static int id = 19991;

    public override int GetID() {
        return id;
    }
    protected override byte msgTargetType {
        get
        {
            return 199;
        }
    }

    protected override int bufferSize {
        get
        {
            return 1*1024;
        }
    }

    protected override void OnRecv(CRspReportClientStatPara response, CReqReportClientStatPara request, object para) {
        if (response == null) {
            return;
        }
        Log.I(ELogTag.GALSATOR, "<====" + "ReportClientStartHandler" + ",result: " + response.iResult);
        if (response.iResult == 0) { //success
            GameInfo.Instance().StartPlatform = GameInfo.Instance().StartPlatformClient;
        }
    }
}
