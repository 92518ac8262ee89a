namespace TalroDor.DalmevanTune
{
    /// <summary>
    /// What a quest counts, in the order of its texts (Quests/desc_0 to desc_14). Kinds of other
    /// games (enemies, walls, health, duels of one enemy) stay listed; nothing here counts them.
    /// </summary>
    public enum QuestType
    {
        KILL_ENEMY,
        COLLECT_COIN,
        COLLECT_LEVEL,
        DESTROY_WALLS,
        WIN_NEW_LEVEL,
        WIN_SPECIFIC_LEVEL,
        LEVEL_REACH,
        FINISH_IN_FIVE_S,
        DUEL_TIME,
        WIN_ANY,
        SPEND_COIN,
        RANDOM,
        WIN_NO_LOSE_COIN,
        WIN_NO_LOSE_HEALTH,
        WIN_SINGLE_ENIMY
    }
}
