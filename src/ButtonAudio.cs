/*
 * Plays one sound when one chosen UI event reaches this object. Each message handler checks
 * buttonType, and for hover and press also the event's flag. Only a match calls PlayAudio.
 * PlayAudio uses audioFileName when it is set and otherwise builds a file name from
 * buttonEnumAudio.
 */
using UnityEngine;
using pocket.tencent.com;

/// <summary>
/// 按键声音设置
/// </summary>
public class ButtonAudio : MonoBehaviour
{
    public enum ButtonAudioEnum
    {
        CommonConfirm__wav,
        CommonBack__wav,
        CommonSelect__wav,
    }

    public enum ButtonType
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        OnDoubleClick
    }
    public ButtonType buttonType;
    public ButtonAudioEnum buttonEnumAudio;
    /// <summary>
    /// 声音播放文件名
    /// </summary>
    public string audioFileName = string.Empty;

    void OnClick()
    {
        if (buttonType == ButtonType.OnClick)
        {
            this.PlayAudio();
        }
    }
    void OnDoubleClick()
    {
        if (buttonType == ButtonType.OnDoubleClick)
        {
            this.PlayAudio();
        }
    }

    void OnHover(bool isOver)
    {
        if ((this.buttonType == ButtonType.OnMouseOver && isOver) || (this.buttonType == ButtonType.OnMouseOut && !isOver))
        {
            this.PlayAudio();
        }
    }

    void OnPress(bool isPressed)
    {
        // && binds tighter than ||, so this reads as (OnPress and pressed) or (OnRelease and
        // released).
        if (this.buttonType == ButtonType.OnPress && isPressed || (this.buttonType == ButtonType.OnRelease && !isPressed))
        {
            this.PlayAudio();
        }
    }

    void PlayAudio()
    {
        string fileName = this.audioFileName;
        if (string.IsNullOrEmpty(fileName))
        {
            // The enum name becomes the file name, e.g. CommonConfirm__wav gives
            // "CommonConfirm.wav".
            fileName = this.buttonEnumAudio.ToString().Replace("__", ".");
        }
        GameSound.Instance.Play(fileName, 1f, false, SoundType.Type_Sound, false, false);
    }
}
