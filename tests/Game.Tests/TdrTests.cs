using System;
using System.Text;
using Pocket;
using tsf4g_tdr_csharp;
using Xunit;

// The message structs (TDR): what one side packs, the same type unpacks field for field; a short
// buffer or a count above its array's size is refused with the code the struct checks for.
public class TdrTests
{
	static void Put(byte[] dst, string s)
	{
		// The whole buffer is zeroed first, so the string ends at the first zero byte. A string
		// longer than dst makes Array.Copy throw.
		byte[] b = Encoding.UTF8.GetBytes(s);
		Array.Clear(dst, 0, dst.Length);
		Array.Copy(b, dst, b.Length);
	}

	static string Str(byte[] src)
	{
		// Only the bytes up to the length cstrlen gives, so the zero padding is left out.
		return Encoding.UTF8.GetString(src, 0, TdrTypeUtil.cstrlen(src));
	}

	[Fact]
	public void LoginRequestEncodesHeadAndDecodesBack()
	{
		CReqLoginPara req = new CReqLoginPara();
		req.ullUin = 123456789012UL;
		req.iClientType = 2;
		req.iClientProtoVer = 5;
		Put(req.stCClientSystemInfo.szClientVer, "1.2.3");
		Put(req.stPayInfo.szOpenId, "openid-1");

		byte[] buf = new byte[8192];
		int used = 0;
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, req.Encode(ref buf, ref used));
		// 4-byte head: total length and CURRVERSION, both big-endian.
		Assert.Equal(used, (buf[0] << 8) | buf[1]);
		Assert.Equal((int)CReqLoginPara.CURRVERSION, (buf[2] << 8) | buf[3]);

		CReqLoginPara back = new CReqLoginPara();
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, back.Decode(ref buf, used));
		Assert.Equal(123456789012UL, back.ullUin);
		Assert.Equal(2, back.iClientType);
		Assert.Equal(5, back.iClientProtoVer);
		Assert.Equal("1.2.3", Str(back.stCClientSystemInfo.szClientVer));
		Assert.Equal("openid-1", Str(back.stPayInfo.szOpenId));
	}

	static CRspLoginPara LoginAnswer()
	{
		CRspLoginPara rsp = new CRspLoginPara();
		rsp.iResult = 7;
		rsp.stPlayerInfo.ullUin = 987654321UL;
		rsp.stPlayerInfo.iLvl = 12;
		rsp.stPlayerInfo.llCoin64 = 1234567890123L;
		rsp.stPlayerInfo.iDiamond = 55;
		Put(rsp.szFreezeReason, "maintenance");
		rsp.dwPlayerLockFlag = 0xA5A5u;
		return rsp;
	}

	[Fact]
	public void LoginAnswerDecodesPlayerInfo()
	{
		byte[] buf = new byte[8192];
		int used = 0;
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, LoginAnswer().Encode(ref buf, ref used));

		CRspLoginPara back = new CRspLoginPara();
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, back.Decode(ref buf, used));
		Assert.Equal(7, back.iResult);
		Assert.Equal(987654321UL, back.stPlayerInfo.ullUin);
		Assert.Equal(12, back.stPlayerInfo.iLvl);
		Assert.Equal(1234567890123L, back.stPlayerInfo.llCoin64);
		Assert.Equal(55, back.stPlayerInfo.iDiamond);
		Assert.Equal("maintenance", Str(back.szFreezeReason));
		Assert.Equal(0xA5A5u, back.dwPlayerLockFlag);
	}

	[Fact]
	public void LoginAnswerCutShortIsRefused()
	{
		byte[] buf = new byte[8192];
		int used = 0;
		// pack on its own, called with 0 as its last argument, then one byte fewer handed to
		// unpack.
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, LoginAnswer().pack(ref buf, buf.Length, ref used, 0));

		CRspLoginPara back = new CRspLoginPara();
		int read = 0;
		Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ, back.unpack(ref buf, used - 1, ref read, 0));
	}

	[Fact]
	public void TFEnterRoomAnswerKeepsTableAndVersionedFields()
	{
		CRspTFRoomProtocol rsp = new CRspTFRoomProtocol();
		rsp.iResult = 0;
		rsp.nMsgID = 101;
		// Selects the union member for message 101, matching nMsgID, so the enter-room part is
		// packed.
		rsp.stTFRoomRspMsg.construct(101);
		CTFTableData table = rsp.stTFRoomRspMsg.stCRspTFUserEnterRoomMsgPara.stTableData;
		table.iRoomID = 7;
		table.bBallCount = 2;
		table.szBall[0] = 3;
		table.szBall[1] = 9;
		table.bPlayerCount = 1;
		table.astPlayer[0].dwUin = 42;
		table.astPlayer[0].llCoinNum = 5000;
		// A version-2 field: packed only when the containers pass the current version down.
		table.chFirstMaxBetRound = 3;

		byte[] buf = new byte[32768];
		int used = 0;
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, rsp.Encode(ref buf, ref used));

		CRspTFRoomProtocol back = new CRspTFRoomProtocol();
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, back.Decode(ref buf, used));
		Assert.Equal(101, back.nMsgID);
		CTFTableData got = back.stTFRoomRspMsg.stCRspTFUserEnterRoomMsgPara.stTableData;
		Assert.Equal(7, got.iRoomID);
		Assert.Equal(2, got.bBallCount);
		Assert.Equal(3, got.szBall[0]);
		Assert.Equal(9, got.szBall[1]);
		Assert.Equal(1, got.bPlayerCount);
		Assert.Equal(42u, got.astPlayer[0].dwUin);
		Assert.Equal(5000L, got.astPlayer[0].llCoinNum);
		Assert.Equal(3, got.chFirstMaxBetRound);
	}

	[Fact]
	public void TableWithMorePlayersThanSeatsIsNotPacked()
	{
		CTFTableData table = new CTFTableData();
		// 4 is above the seats astPlayer holds, so pack refuses the count before writing any
		// players.
		table.bPlayerCount = 4;
		byte[] buf = new byte[4096];
		int used = 0;
		Assert.Equal(TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT, table.pack(ref buf, buf.Length, ref used, 0));
	}

	[Fact]
	public void RankNodeKeepsStringsAndParams()
	{
		TRankNode node = new TRankNode();
		node.dwUin = 77;
		node.iRankIndex = 3;
		node.llRankKeyVal = 900000000000L;
		Put(node.szNick, "Lorne");
		Put(node.szAlbumURL, "http://127.0.0.1/a.png");
		// Only the first nRankParamCount entries are packed.
		node.nRankParamCount = 3;
		node.RankParamList[0] = 10;
		node.RankParamList[1] = -20;
		node.RankParamList[2] = 30;

		byte[] buf = new byte[8192];
		int used = 0;
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, node.pack(ref buf, buf.Length, ref used, 0));

		TRankNode back = new TRankNode();
		int read = 0;
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, back.unpack(ref buf, used, ref read, 0));
		// The whole packed buffer is consumed, no more and no less.
		Assert.Equal(used, read);
		Assert.Equal(77u, back.dwUin);
		Assert.Equal(3, back.iRankIndex);
		Assert.Equal(900000000000L, back.llRankKeyVal);
		Assert.Equal("Lorne", Str(back.szNick));
		Assert.Equal("http://127.0.0.1/a.png", Str(back.szAlbumURL));
		Assert.Equal(3, back.nRankParamCount);
		Assert.Equal(new int[] { 10, -20, 30 }, new int[] { back.RankParamList[0], back.RankParamList[1], back.RankParamList[2] });
	}

	[Fact]
	public void QuestCountAboveItsArrayIsRefusedOnUnpack()
	{
		CQuestInfoDetail quest = new CQuestInfoDetail();
		quest.iQuestID = 1001;
		quest.iCondCount = 1;
		byte[] buf = new byte[4096];
		int used = 0;
		Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, quest.pack(ref buf, buf.Length, ref used, 0));

		// iCondCount follows iQuestID (4 bytes) and bQuestState (1 byte), big-endian; 5 is one
		// above the four condition slots.
		buf[5] = 0;
		buf[6] = 0;
		buf[7] = 0;
		buf[8] = 5;
		CQuestInfoDetail back = new CQuestInfoDetail();
		int read = 0;
		Assert.Equal(TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT, back.unpack(ref buf, used, ref read, 0));
	}
}
