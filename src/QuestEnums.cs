/// <summary>
/// bQuestState of a quest as the client sets and tests it: 2 means the conditions are met and the
/// prize waits (red points light on 2), 3 means the prize was taken (QuestModel sets 3 on a claim,
/// and the finished-achievement list arrives as 3).
/// </summary>
public enum TaskStateEnum
{
    Finish = 2,
    Done = 3,
}

/// <summary>
/// Achievement states that light the home screen's achievement badge (AchievementUIControl lights
/// its red point for 2 and 4).
/// </summary>
public enum QuestState
{
    DONE = 2,
    PROTO_VALUE = 4,
}

/// <summary>
/// Quest kinds by the "small type" digits of a quest id (IDUtil.GetItemSmallTypeByID,
/// QUEST_SMALL_TYPE) for the task panel's tabs: daily, weekly, growth, and the fourth tab's
/// activity quests (5 and 6). Plain ints, since DataReader.HasQuestToReward takes an int.
/// </summary>
public class QuestLargeType
{
    public const int QUEST_LARGE_DAILY = (int)QUEST_SMALL_TYPE.DAILY;
    public const int QUEST_LARGE_WEEKLY = (int)QUEST_SMALL_TYPE.WEEKLY;
    public const int QUEST_LARGE_ACHIEVE = (int)QUEST_SMALL_TYPE.ACTIVITY;
    public const int QUEST_LARGE_JURE = (int)QUEST_SMALL_TYPE.AGILE;
    public const int QUEST_LARGE_GROWN = (int)QUEST_SMALL_TYPE.PRIMARY;
}

/// <summary>
/// An achievement's condition data; its state values say how AchievementItem draws it.
/// </summary>
public class QuestConditionData
{
    public enum EnumQuestState
    {
        QUEST_STATE_GOING = 1,
        QUEST_STATE_FINISHED = 3,
    }
}
