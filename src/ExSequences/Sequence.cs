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
        private Melvanex.ExPageControls.PageControl owner;   // the button that runs it
        private System.Windows.Forms.Timer timer;
        private SequenceStatus status;
        private int index;                  // the running step
        private bool stepStarted;           // ExecutingStep was raised for it
        private int stepStart;              // Environment.TickCount when it started
        private ExVariables.Variable polled;    // read from the drive while a WaitCondition waits on it
        private BelteTia.Connection polling;    // the connection that reads it

        /// <summary>
        /// Raised when the sequence starts, runs a step (obj: the step), completes or faults
        /// (obj: the reason).
        /// </summary>
        [field: NonSerialized]
        public event SequenceEventHandler SequenceEvent;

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
        /// Binds the sequence to the page control that runs it; its steps name the variables of
        /// that control's application.
        /// </summary>
        public void OnLoad(Melvanex.ExPageControls.PageControl owner)
        {
            this.owner = owner;
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Stops a running sequence.
        /// </summary>
        public void Dispose()
        {
            if (timer != null)
                timer.Dispose();
            timer = null;
            StopPolling();
            status = SequenceStatus.Inactive;
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Inactive, Executing, or Faulted after a failed step.
        /// </summary>
        public SequenceStatus Status
        {
            get { return status; }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Runs the steps in order, on the UI thread: a wait lets the UI run until the next tick.
        /// A sequence already running is left to run.
        /// </summary>
        public void StartSequence()
        {
            if (status == SequenceStatus.Executing)
                return;
            if (status == SequenceStatus.Faulted)
                Notify(SequenceNotification.FaultReset, null);
            index = 0;
            stepStarted = false;
            status = SequenceStatus.Executing;
            Log("Sequence started", "INFO");
            Notify(SequenceNotification.Started, null);
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += new EventHandler(OnTick);
            }
            timer.Start();
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Opens the sequence editor on this sequence.
        /// </summary>
        public void OnEditor()
        {
            Melvanex.ExForms.Tritex ui = Application == null ? null : Application.ui;
            using (Melvanex.ExForms.SequenceEditorDlg dlg = new Melvanex.ExForms.SequenceEditorDlg(this, ui))
            {
                if (dlg.ShowDialog(ui) == System.Windows.Forms.DialogResult.OK && owner != null && owner.GetPage() != null)
                    owner.GetPage().IsModified = true;
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// The application of the owning control.
        /// </summary>
        private Melvanex.ExForms.ExApplication Application
        {
            get { return owner == null ? null : owner.application; }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Runs steps until one waits, the last is done, or one fails.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            while (status == SequenceStatus.Executing)
            {
                if (index >= items.Count)
                {
                    Stop(SequenceStatus.Inactive, SequenceNotification.Completed, null);
                    return;
                }
                SequenceStep step = this[index];
                if (!stepStarted)
                {
                    stepStarted = true;
                    stepStart = Environment.TickCount;
                    Notify(SequenceNotification.ExecutingStep, step);
                }

                string fault = null;
                bool done;
                try
                {
                    done = Run(step, Environment.TickCount - stepStart, out fault);
                }
                catch (Exception ex)
                {
                    done = false;
                    fault = ex.Message;
                }
                if (fault != null)
                {
                    Stop(SequenceStatus.Faulted, SequenceNotification.Faulted, "Step " + (index + 1) + " (" + step.Action + "): " + fault);
                    return;
                }
                if (!done)
                    return;
                if (step.Action == StepAction.End)
                    index = items.Count;
                else
                    index++;
                stepStarted = false;
                StopPolling();
            }
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Performs one step; false while it waits. fault is set when it fails.
        /// </summary>
        private bool Run(SequenceStep step, int elapsed, out string fault)
        {
            fault = null;
            ExVariables.Variable v = null;
            if (step.Action == StepAction.SetVariable || step.Action == StepAction.WriteVariable || step.Action == StepAction.ReadVariable)
            {
                v = Application == null ? null : Application.GetVariable(step.Op1);
                if (v == null)
                {
                    fault = "no variable " + step.Op1;
                    return false;
                }
            }

            switch (step.Action)
            {
            case StepAction.SetVariable:
                ExVariables.Variable source = Application.GetVariable(step.Op2);
                v.SetValue(source == null ? step.Op2 : source.GetString());
                return true;
            case StepAction.WaitCondition:
                if (Condition(step.Op1, out fault))
                    return true;
                if (fault == null && step.Op2.Trim().Length > 0 && elapsed >= Convert.ToInt32(step.Op2))
                    fault = "timed out waiting for " + step.Op1;
                return false;
            case StepAction.WaitTime:
                return elapsed >= Convert.ToInt32(step.Op1);
            case StepAction.WriteVariable:
                if (!v.WriteToDrive())
                    fault = "cannot write " + step.Op1 + " to the drive";
                return fault == null;
            case StepAction.ReadVariable:
                if (!v.ReadFromDrive())
                    fault = "cannot read " + step.Op1 + " from the drive";
                return fault == null;
            }
            return true;
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// True when the condition "variable", "variable=value", "!=", "&gt;" or "&lt;" holds; a
        /// variable alone holds when it is not 0. value may name a variable. Numbers compare as
        /// numbers, other text as text. A variable of a connected drive is read from the drive
        /// until the step ends.
        /// </summary>
        private bool Condition(string condition, out string fault)
        {
            fault = null;
            string op = "";
            int at = condition.IndexOf("!=");
            if (at >= 0)
                op = "!=";
            else
            {
                at = condition.IndexOfAny(new char[] { '=', '>', '<' });
                if (at >= 0)
                    op = condition.Substring(at, 1);
            }
            string name = (at >= 0 ? condition.Substring(0, at) : condition).Trim();
            ExVariables.Variable v = Application == null ? null : Application.GetVariable(name);
            if (v == null)
            {
                fault = "no variable " + name;
                return false;
            }
            if (polled == null && v.Connection != null && v.Connection.AddMonitor(BelteTia.TransactionType.Read, v))
            {
                polled = v;
                polling = v.Connection;
            }

            string value = v.GetString();
            string other = at >= 0 ? condition.Substring(at + op.Length).Trim() : "0";
            ExVariables.Variable ov = Application.GetVariable(other);
            if (ov != null)
                other = ov.GetString();
            double a, b = 0;
            bool numbers = double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out a)
                && double.TryParse(other, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out b);
            int c = numbers ? a.CompareTo(b) : string.CompareOrdinal(value, other);
            switch (op)
            {
            case "": return numbers && c != 0;
            case "=": return c == 0;
            case "!=": return c != 0;
            case ">": return c > 0;
            default: return c < 0;
            }
        }

        // ------------------------------------------------------------------------
        private void Stop(SequenceStatus newStatus, SequenceNotification e, object obj)
        {
            if (timer != null)
                timer.Stop();
            StopPolling();
            status = newStatus;
            Log(e == SequenceNotification.Faulted ? "Sequence faulted: " + obj : "Sequence completed", e == SequenceNotification.Faulted ? "WARNING" : "INFO");
            Notify(e, obj);
        }

        // ------------------------------------------------------------------------
        /// <summary>
        /// Removes the read monitor of the variable a WaitCondition step waited on.
        /// </summary>
        private void StopPolling()
        {
            if (polled != null)
                polling.RemoveMonitor(BelteTia.TransactionType.Read, polled);
            polled = null;
        }

        // ------------------------------------------------------------------------
        private void Log(string message, string category)
        {
            if (Application != null && Application.ui != null)
                System.Diagnostics.Trace.WriteLineIf(category == "INFO" ? Application.ui.logSwitch.TraceInfo : Application.ui.logSwitch.TraceWarning, message, category);
        }

        // ------------------------------------------------------------------------
        private void Notify(SequenceNotification e, object obj)
        {
            if (SequenceEvent != null)
                SequenceEvent(this, e, obj);
        }
    }
}
