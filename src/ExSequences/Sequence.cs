using System;

namespace Melvanex.ExSequences
{
    public enum TriggerPatternProperty
    {
        Match, Op1, Op2, Op3, Op4, BitPattern, AMatch, AOp1, AOp2, AOp3, AOp4, ABitPattern, Text, Comment, Item
    }

    public enum TriggerActionProperty
    {
        Action, Op1, Op2, Text, Comment, IsVariableText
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

    // ------------------------------------------------------------------------
    /// <summary>
    /// The ordered steps a page button runs. The indexer and Remove only replace or unlink a
    /// step; they never dispose it.
    /// </summary>
    [Serializable]
    public class Sequence : System.Collections.ICollection
    {
        private System.Collections.ArrayList items = new System.Collections.ArrayList();

        // ------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public Sequence()
        {
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// The step at index.
        /// </summary>
        public SequenceStep this[int index]
        {
            get { return (SequenceStep)items[index]; }
            set { items[index] = value; }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Appends a step.
        /// </summary>
        public void Add(SequenceStep step)
        {
            items.Add(step);
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Removes a step.
        /// </summary>
        public void Remove(SequenceStep step)
        {
            items.Remove(step);
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Number of steps.
        /// </summary>
        public int Count
        {
            get { return items.Count; }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Copies the steps into an array.
        /// </summary>
        public void CopyTo(Array a, int index)
        {
            items.CopyTo(a, index);
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Object to lock on.
        /// </summary>
        public object SyncRoot
        {
            get { return this; }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Not synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Enumerates the steps in order.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Runs the steps in order.
        /// </summary>
        public void StartSequence()
        {
            // TODO [triggers]
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Opens the sequence editor on this sequence.
        /// </summary>
        public void OnEditor()
        {
            // TODO [triggers]
        }
    }
}
