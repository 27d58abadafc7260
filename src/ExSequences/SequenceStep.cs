/*
 * Holds one step of a sequence: an action and four strings, each defaulting to empty. Every setter
 * compares the new value with the stored one and raises PropertyChanged only on a real change,
 * passing the step, the property id and the new value. Assigning an equal value is therefore
 * silent. ActionDescription turns an action into help text that tells the user how Op1 and Op2 are
 * read for it. Nothing in this class parses the operands or runs the step.
 */
using System;
using System.ComponentModel;

namespace Melvanex.ExSequences
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// One step of a Sequence: an action, its two operands, a comment and the status text shown
	/// while the step runs.
	/// </summary>
	[Serializable]
	public class SequenceStep
	{
		/// <summary>
		/// Left uninitialized, so a new step starts at the enum's zero value.
		/// </summary>
		private StepAction action;
		/// <summary>
		/// Strings start empty rather than null, matching the DefaultValue("") marks on their
		/// properties.
		/// </summary>
		private string op1 = "";
		private string op2 = "";
		private string comment = "";
		private string text = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Raised when a property really changes.
		/// </summary>
		public event SequenceStepPropertyChangedEventHandler PropertyChanged;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public SequenceStep()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Action the step performs.
		/// </summary>
		public StepAction Action
		{
			get { return action; }
			set
			{
				// Enum values compare by value, so re-selecting the current action raises no
				// event.
				if (action != value)
				{
					action = value;
					OnPropertyChanged(SequenceStepProperty.Action, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Operand 1.
		/// </summary>
		[DefaultValue("")]
		public string Op1
		{
			get { return op1; }
			set
			{
				// String != compares contents, so assigning an equal string raises no event.
				if (op1 != value)
				{
					op1 = value;
					OnPropertyChanged(SequenceStepProperty.Op1, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Operand 2.
		/// </summary>
		[DefaultValue("")]
		public string Op2
		{
			get { return op2; }
			set
			{
				if (op2 != value)
				{
					op2 = value;
					OnPropertyChanged(SequenceStepProperty.Op2, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Comment.
		/// </summary>
		[DefaultValue("")]
		public string Comment
		{
			get { return comment; }
			set
			{
				if (comment != value)
				{
					comment = value;
					OnPropertyChanged(SequenceStepProperty.Comment, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Status text shown while the step runs.
		/// </summary>
		[DefaultValue("")]
		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					OnPropertyChanged(SequenceStepProperty.Text, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Returns a user-readable description of a step action.
		/// </summary>
		public static string ActionDescription(StepAction stepAction)
		{
			// A value with no case here, such as an integer cast to StepAction, falls through to
			// the fallback text.
			switch (stepAction)
			{
			case StepAction.NoAction:
				return "Take no action.";
			case StepAction.SetVariable:
				return "Sets the variable in Op1 to the value in Op2 (a value or a variable name).";
			case StepAction.WaitCondition:
				return "Waits until the condition in Op1 holds (a variable that is not 0, or variable=value, !=value, >value, <value). Op2 is the time-out in milliseconds; when it passes the sequence stops with a fault. No Op2 waits for ever.";
			case StepAction.WaitTime:
				return "Waits the time in Op1, in milliseconds.";
			case StepAction.WriteVariable:
				return "Writes the variable in Op1 to the drive; the sequence stops with a fault if it cannot.";
			case StepAction.ReadVariable:
				return "Reads the variable in Op1 from the drive; the sequence stops with a fault if it cannot.";
			case StepAction.End:
				return "Ends the sequence.";
			}
			return "(unrecognized step action)";
		}

		// ------------------------------------------------------------------------
		private void OnPropertyChanged(SequenceStepProperty property, object newValue)
		{
			// The null test skips raising the event when no handler is attached.
			if (PropertyChanged != null)
				PropertyChanged(this, property, newValue);
		}
	}
}
