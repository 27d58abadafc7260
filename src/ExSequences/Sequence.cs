using System;

namespace Melvanex.ExSequences
{
    public enum TriggerPatternProperty
    {
        Match, Op1, Op2, Op3, Op4, BitPattern, AMatch, AOp1, AOp2, AOp3, AOp4, ABitPattern, Text, Comment, Item
    }

    public enum TriggerActionProperty
    {
        Action, Op1, Text, Comment, IsVariableText
    }

    public enum SequenceStepProperty
    {
        Action, Op1, Op2, Text, Comment,
    }

    public enum TriggerMatch
    {
        /// <summary>
        /// V_Equal is 0 and V_ChangeTo is 5; appending keeps existing numbers, inserting shifts
        /// them.
        /// </summary>
        V_Equal, V_Not_Equal, V_Greater, V_Less, V_Range, V_ChangeTo
    }

    /// <summary>
    /// Inactive is 0, so an unset SequenceStatus reads as Inactive.
    /// </summary>
    public enum SequenceStatus
    {
        Inactive, Executing, Paused, Faulted
    }

    /// <summary>
    /// Started is 0 and the value of an unset notification.
    /// </summary>
    public enum SequenceNotification
    {
        Started, Completed, ExecutingStep, Paused, Released, Faulted, FaultReset, StepChange
    }

    public delegate void SequenceEventHandler(Sequence sequence, SequenceNotification e, object obj);

    public delegate void TriggerPatternPropertyChangedEventHandler(TriggerPattern sender, TriggerPatternProperty property, object newValue);
    public delegate void TriggerActionPropertyChangedEventHandler(TriggerAction sender, TriggerActionProperty property, object newValue);
    public delegate void SequenceStepPropertyChangedEventHandler(SequenceStep sender, SequenceStepProperty property, object newValue);
}
