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
		private StepAction action;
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
			// TODO [triggers]
			return "";
		}

		// ------------------------------------------------------------------------
		private void OnPropertyChanged(SequenceStepProperty property, object newValue)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, property, newValue);
		}
	}
}
