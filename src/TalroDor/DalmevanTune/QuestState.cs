/*
 * Holds one quest slot's saved progress; Data is not serialized and must be reattached after
 * loading, because IsCompleted reads its Goal.
 */
using System;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    [Serializable]
    public class QuestState
    {
        [NonSerialized] public QuestData Data;
        public int DataIndex;
        public float Progress;
        public bool IsCompleted => Progress >= Data.Goal;
    }
}
