using System;

namespace Melvanex.ExSequences
{
	/// <summary>
	/// The action a SequenceStep performs. NoAction is 0, so a new step does nothing.
	/// </summary>
	public enum StepAction
	{
		NoAction, SetVariable, WaitCondition, WaitTime, WriteVariable, ReadVariable, End
	}
}
