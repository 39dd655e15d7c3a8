/*
 * Draws one playing card from its card data and drives its flip. RefreshCard fills both suit
 * labels and shows the rank in a red or black label chosen by suit. SetDepth stacks the sprites
 * and labels above a base depth, and SwingPoke hands the flip to a PokerSwing component on the
 * card root.
 */
using UnityEngine;

public class BlackJackPokersView : MonoBehaviour
{
    public GameObject pokerRoot;                //翻盘动画的位置信息
    public UILabel typeMiniLab;                 //牌花色
    public UILabel typeBigLab;                  //牌花色
    public UILabel numRedLab;                   //红色点数
    public UILabel numBlackLab;                 //黑色点数
    public UISprite frontSp;                    //牌正面的精灵
    public UISprite backSp;                     //牌背面的精灵
    public BlackJackCardBase cardData;

	// Use this for initialization
    public void Initialize()
    {
    }

    //--------------------------------------------------------------------
    // 说明：设置牌的深度
    // 参数：1、depth:需要设置的深度
    // 参数：2、revert 是否翻转
    //--------------------------------------------------------------------
    public void SetDepth(int depth, bool revert = false)
    {
        // Layers are set relative to the given depth: the face sprite at depth+1, all four labels
        // at depth+2 and the back sprite on top at depth+3. With depth 10 the back (13) covers the
        // text (12) and the face (11) whenever it is shown.
        frontSp.depth = depth + 1;
        typeMiniLab.depth = depth + 2;
        typeBigLab.depth = depth + 2;
        numRedLab.depth = depth + 2;
        numBlackLab.depth = depth + 2;
        backSp.depth = depth + 3;
    }

    public void RefreshCard()                  // 刷新扑克牌
    {
        // The suit enum is written as its integer value. Spades and clubs use the black rank label
        // and any other suit the red one, and only one of the two labels stays active.
        int shape = (int)cardData.CardShape;
        typeMiniLab.text = shape.ToString();
        typeBigLab.text = shape.ToString();
        if (cardData.CardShape == eCardShape.Spade || cardData.CardShape == eCardShape.Club)
        {
            numRedLab.gameObject.SetActive(false);
            numBlackLab.gameObject.SetActive(true);
            numBlackLab.text = NumToString(cardData.CardNum);
        }
        else
        {
            numBlackLab.gameObject.SetActive(false);
            numRedLab.gameObject.SetActive(true);
            numRedLab.text = NumToString(cardData.CardNum);
        }
    }

    //--------------------------------------------------------------------
    // 说明：获取扑克牌显示位置
    // 返回：扑克牌显示位置坐标
    //--------------------------------------------------------------------
    public Vector3 GetPokerLocation()
    {
        return pokerRoot.transform.position;
    }

    public void SwingPoke(POKER_STATE state, bool swing = true, float time = 0.3f)
    {
        // Returns quietly when the root or its PokerSwing is missing; otherwise the duration is
        // set before Open or Close so that it applies to this flip.
        if (pokerRoot == null) { return; }
        Log.D(ELogTag.Test, "SwingPoke state:{0} swing:{1}", state, swing);
        PokerSwing selfSwing = pokerRoot.GetComponent<PokerSwing>();
        if (selfSwing == null) { return; }
        selfSwing.SetDuration(time);
        if (state == POKER_STATE.POKER_FRONT)
        {
            selfSwing.Open(swing);
        }
        else
        {
            selfSwing.Close(swing);
        }
    }

    /// <summary>
    /// Ranks below 10 print as digits, 10 to 13 map to single letters and anything above 13 falls
    /// back to "0": 7 gives "7" and 12 gives "q".
    /// </summary>
    private string NumToString(int num)
    {
        if (num < 10)
            return num.ToString();

        if (num == 10)
            return "w";

        if (num == 11)
            return "j";

        if (num == 12)
            return "q";

        if (num == 13)
            return "k";

        return "0";
    }
}
