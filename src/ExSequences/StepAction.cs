using System;

namespace Melvanex.ExSequences
{
	/// <summary>
	/// The action a SequenceStep performs. NoAction is 0, so a new step does nothing.
	/// </summary>
	public enum StepAction
	{
		// TODO [triggers] the step actions that the sequence editor's texts imply
		NoAction
	}
}
