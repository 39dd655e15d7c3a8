/// <summary>
/// Seats of the room chat: 0 is the player's own seat, 1 and 2 the two opponents
/// (ChatEmotionPlayer pairs seats 1 and 2).
/// </summary>
public enum ChatPosition
{
    ENEMY_LEFT = 1,
    ENEMY_RIGHT = 2,
}

/// <summary>
/// The chat side bar's tabs, from the button names Button_1 (phrases) and Button_2 (emotions).
/// </summary>
public enum ChatContentType
{
    Text = 1,
    Emotion = 2,
}

/// <summary>
/// Where ChatEmotionPlayer.PlayEmotion plays an emotion: the normal one plays at the player's own
/// seat 0, as the other chat bars pass 0.
/// </summary>
public enum EmotionType
{
    Play_Normal = 0,
}

/// <summary>
/// Server result of a StuffyBrand room chat: the player may not talk now. The room codes run in
/// threes: BlackJack 609 and 610 at entry, 611 for this; Hundred 627, 628, 629; StuffyBrand 647,
/// 648, 649.
/// </summary>
public enum EMException
{
    EM_CAN_NOT_TALK = 649,
}

/// <summary>
/// Limits of the room chat: talk ids at or above FACE_COUNT_STAMP are not faces (the other
/// controllers check nTalkID against 1000).
/// </summary>
public enum AccountLimitEnum
{
    FACE_COUNT_STAMP = 1000,
}

/// <summary>
/// TChatCfg.TalkType 3 is a magic expression, thrown from one player at another (the room
/// controllers skip every other type); such lines show no bubble.
/// </summary>
public enum TalkingType
{
    ExpressionTalk = 3,
}

/// <summary>
/// TChatCfg.TalkType compared as a plain number: 3, the phrases that show no bubble and play no
/// voice.
/// </summary>
public class STATE_TalkType
{
    public const int TalkType_Vip = 3;
}

/// <summary>
/// iType of a room chat request: a magic expression from the local chat table, as the other
/// rooms send 3.
/// </summary>
public enum TChatCfgEnum
{
    CHAT_CFG_TYPE_LOCALFACE = 3,
}

/// <summary>
/// TChatCfg keys with their own effect: 303 flies in both directions (the other rooms test 303
/// for the two-way and multi-target expressions).
/// </summary>
public enum TChatVoiceEnum
{
    CHAT_TYPE_LUCKY_PORPOISE = 303,
}
