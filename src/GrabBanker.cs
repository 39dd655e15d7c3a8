/*
 * Animates banker selection: a highlight steps across the candidate seats and finally lands on the
 * table's banker. ShowGrabBanker collects the candidates' seats and sorts them. CaculaPlayList
 * builds the highlight sequence ending at the banker. PlaySpeed1 starts a repeating
 * ShowEffectBySeat, which lights one seat per tick and, past the end, shows the banker sign and
 * fires the callback. With one candidate or none, the sign shows immediately.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using pocket.tencent.com;

public class GrabBanker: MonoBehaviour {
    int CurPlay;
    BlackJackPlayerHeadView[] playerHeadView;
    BJackModel _jackModel;
    public GrabData data = new GrabData();

    /// <summary>
    /// This is the number of highlight steps. CaculaPlayList resets it to 13, or to 30 in the guide
    /// game.
    /// </summary>
    int playCount = 13;
    List<int> playList = new List<int>();
    public void ShowGrabBanker(GrabBanker.onAniFinish callback = null)
    {
        onCallBack = callback;
        if (playerHeadView == null)
        {
            // The head views come from a BlackJackGameMainView on the same object and are fetched
            // once.
            playerHeadView = transform.GetComponent<BlackJackGameMainView>().playerHeadView;
        }
        if (_jackModel == null)
        {
           _jackModel = DataReader.GetInstance().GetBJackModel();
        }
        // frabSeat is the banker's seat. The final highlight and the banker sign use it.
        data.frabSeat = _jackModel.GetPlayerPosByUin(_jackModel.GetTableData().dwBankerUin);
        if (_jackModel.bCandidateCount<=1)
        {
            playerHeadView[data.frabSeat].SetBankerSignShow(true);
            if (onCallBack != null)
            {
                onCallBack();
            }
            Debug.Log("GrabBanker bCandidateCount <= 1");

            return;
        }
        // seatList is reused across calls, so it is cleared before the candidates are added.
        data.seatList.Clear();
        for (int i = 0; i < _jackModel.bCandidateCount; i++)
        {
            uint uin = _jackModel.CandidateArray[i];
            data.seatList.Add(_jackModel.GetPlayerPosByUin(uin));
            Log.D(ELogTag.BlackJack, "GrabBanker ShowGrabBanker Canditate[{0}] uin={1},seatPos ={2}", i, uin, data.seatList[i]);
        }
        // Sorting makes the highlight travel through the seats in ascending order.
        data.seatList.Sort();
        CaculaPlayList();
        PlaySpeed1();
    }

    public void Hide()
    {
        // Cancels any pending ticks so no further seat lights up. The callback is not invoked.
        CancelInvoke("ShowEffectBySeat");
        if (playerHeadView == null)
        {
            return;
        }
        for (int i = 0; i < playerHeadView.Count(); i++)
        {
            playerHeadView[i].QZhuangRandomEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Finds the banker's index in the sorted seats, defaulting to 0 if absent. It then walks
    /// backward playCount - 1 times with wraparound and reverses the list. Example: seats [0,2,5],
    /// banker 5, 13 steps. The backward walk gives 5,2,0,5,… ending in 5, and after reversing it
    /// reads 5,0,2,5,0,2,… ending at 5.
    /// </summary>
    public void CaculaPlayList()
    {
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            playCount = 30;
        }
        else
        {
            playCount = 13;
        }
        playList.Clear();
        int sIndex = 0;
        for (int i = 0; i < data.seatList.Count; i++)
        {
            if (data.frabSeat == data.seatList[i])
            {
                sIndex = i;
                break;
            }
        }
        int indexMax = sIndex;//最大下标

        playList.Add(data.seatList[indexMax]);
        for (int i = 0; i < playCount -1; i++)
        {
            indexMax--;
            if (indexMax<0)
            {
                indexMax = data.seatList.Count - 1;
            }
            else if (indexMax>data.seatList.Count -1)
            {
                indexMax = 0;
            }
            playList.Add(data.seatList[indexMax]);
        }
        playList.Reverse();
    }

    private void PlaySpeed1()
    {
        // Spreads the steps over a fixed span: 2/13 ≈ 0.154 s per step normally and 5/30 ≈ 0.167 s
        // in the guide game. One extra tick past the last step finishes the sequence.
        float delay = 2.0f / playCount;
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            delay = 5f / playCount;
        }
        else
        {
            delay = 2.0f / playCount;
        }
        // The index is reset so a replay starts at the first entry.
        CurPlay = 0;
        InvokeRepeating("ShowEffectBySeat", delay, delay);
    }

    private void PlaySpeed2()
    {

    }

    private void PlaySpeed3()
    {

    }

    public delegate void onAniFinish();
    onAniFinish onCallBack;

    void ShowEffectBySeat()
    {
        // The tick after the last entry stops the repeat, clears every effect, shows the banker
        // sign and fires the callback once.
        if (CurPlay> playList.Count-1)
        {

            CancelInvoke("ShowEffectBySeat");
            for (int i = 0; i < playerHeadView.Count(); i++)
            {
                playerHeadView[i].QZhuangRandomEffect.SetActive(false);
            }
            playerHeadView[data.frabSeat].SetBankerSignShow(true);

            if (onCallBack != null)
            {
                onCallBack();
            }
        }
        else
        {
            int curSeat = playList[CurPlay];
            // Every effect is cleared before one seat is lit, so exactly one highlight is visible
            // per tick.
            for (int i = 0; i < playerHeadView.Count(); i++)
            {
                playerHeadView[i].QZhuangRandomEffect.SetActive(false);
            }
            Log.D(ELogTag.BlackJack, "GrabBanker ShowEffectBySeat CurPlay ={0}", CurPlay);
            Log.D(ELogTag.BlackJack, "GrabBanker ShowEffectBySeat SetActive true:playerHeadView[{0}]  ", curSeat);

            // The guide game plays the tick sound at 0.7 volume, otherwise at full volume.
            GameSound.Instance.Play(
                "21_BankerRandom.mp3",
                TutorialSystem.GetInstance().IsGuideGame ? 0.7f : 1f,
                false,
                SoundType.Type_Sound,
                false,
                false);
            playerHeadView[curSeat].QZhuangRandomEffect.SetActive(true);

            CurPlay++;
        }

    }

}
