/*
 * Drives the look and animations of one playing card. RefreshCard writes cardData's shape and
 * number into the labels, choosing a black or red number label by suit. SetDepth layers the front,
 * labels, back and mask sprites. SwingPoke and StopSwingAnimDirectRefresh pass flip animations to
 * a PokerSwing component on pokerRoot, and the two GiveupPoker methods pass discard animations to
 * a GiveupPoker component there. Each animation call returns quietly if its component is missing.
 */
using UnityEngine;

public class StuffyBrandPokersView : MonoBehaviour
{
    public GameObject pokerRoot;

    public UILabel typeMiniLab;
    public UILabel typeBigLab;
    public UILabel numRedLab;
    public UILabel numBlackLab;
    public UISprite frontSp;
    public UISprite backSp;
    public UISprite maskSp;


    public StuffyBrandCardBase cardData;

    public void Initialize()
    {
    }

    public void SetMaskSpActive(bool bActive)
    {
        maskSp.gameObject.SetActive(bActive);
    }

    /// <summary>
    /// Front is at depth+1 and labels at depth+2 in both modes. Without revert the back sprite sits
    /// at depth+3, above the face, so it hides it. With revert the back drops to depth, below the
    /// face, so the face shows. The mask stays on top either way: for depth 10, back 13 and mask
    /// 14, or back 10 and mask 13.
    /// </summary>
    public void SetDepth(int depth, bool revert = false)
    {
        if (!revert)
        {
            frontSp.depth = depth + 1;
            typeMiniLab.depth = depth + 2;
            typeBigLab.depth = depth + 2;
            numRedLab.depth = depth + 2;
            numBlackLab.depth = depth + 2;

            backSp.depth = depth + 3;

            maskSp.depth = depth + 4;
        }
        else
        {
            frontSp.depth = depth + 1;
            typeMiniLab.depth = depth + 2;
            typeBigLab.depth = depth + 2;
            numRedLab.depth = depth + 2;
            numBlackLab.depth = depth + 2;

            backSp.depth = depth;

            maskSp.depth = depth + 3;
        }
    }

    public void RefreshCard()
    {
        // Both type labels get the shape's integer value as text, so a shape whose enum value is 2
        // shows "2".
        int type = (int)cardData.CardShape;
        typeMiniLab.text = type.ToString();
        typeBigLab.text = type.ToString();
        // Only Spade and Club use the black label; every other shape uses red. The unused label is
        // hidden so just one number is visible.
        if (cardData.CardShape == eStuffyBrandCardShape.Spade || cardData.CardShape == eStuffyBrandCardShape.Club)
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

    public Vector3 GetPokerLocation()
    {
        return pokerRoot.transform.position;
    }

    /// <summary>
    /// POKER_FRONT opens the card and any other state closes it. The duration is set first so it
    /// applies to this swing.
    /// </summary>
    public void SwingPoke(POKER_STATE state, bool swing = true, float time = 0.3f)
    {
        if (pokerRoot == null)
        {
            return;
        }

        PokerSwing pokerSwing = pokerRoot.GetComponent<PokerSwing>();
        if (pokerSwing == null)
        {
            return;
        }

        pokerSwing.SetDuration(time);

        if (POKER_STATE.POKER_FRONT == state)
        {
            pokerSwing.Open(swing);
        }
        else
        {
            pokerSwing.Close(swing);
        }
    }

    public void StopSwingAnimDirectRefresh()
    {
        PokerSwing pokerSwing = pokerRoot.GetComponent<PokerSwing>();
        if (pokerSwing == null)
        {
            return;
        }

        pokerSwing.StopSwingAnimDirectSet();
    }
    public void GiveupPokerForFly(float durTime = 0.4f)
    {
        if (pokerRoot == null)
        {
            return;
        }

        GiveupPoker giveupPoker = pokerRoot.GetComponent<GiveupPoker>();
        if (giveupPoker == null)
        {
            return;
        }
        // Vector3.zero is passed as the fly target, along with the given duration.
        giveupPoker.GiveupPokerForFly(Vector3.zero, durTime);
    }

    public void GiveupPokerForArise(Vector3 fromLocalPosition, float duration)
    {
        if (pokerRoot == null)
        {
            return;
        }

        // Scale, position and alpha are reset before the arise animation, so a card left shrunk or
        // faded by an earlier fly starts fully visible at fromLocalPosition. This reset happens
        // even when GiveupPoker is absent.
        pokerRoot.transform.localScale = Vector3.one;
        pokerRoot.transform.localPosition = fromLocalPosition;
        pokerRoot.GetComponent<UIWidget>().alpha = 1;

        GiveupPoker giveupPoker = pokerRoot.GetComponent<GiveupPoker>();
        if (giveupPoker == null)
        {
            return;
        }
        giveupPoker.GiveupPokerForArise(duration);
    }

    /// <summary>
    /// Values below 10 print as digits. 10 becomes "w", 11 to 13 become j, q and k, and anything
    /// above 13 becomes "0"; for example 12 gives "q".
    /// </summary>
    private string NumToString(int num)
    {
        if (num < 10)
        {
            return num.ToString();
        }
        if (num == 10)
        {
            return "w";
        }
        if (num == 11)
        {
            return "j";
        }
        if (num == 12)
        {
            return "q";
        }
        if (num == 13)
        {
            return "k";
        }
        return "0";
    }
}
