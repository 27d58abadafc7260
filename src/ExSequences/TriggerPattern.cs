using System;

namespace Melvanex.ExSequences
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A trigger condition on a variable, with an optional And/Or second condition, and the
	/// actions that run on the owning page control when it holds.
	/// </summary>
	[Serializable]
	public class TriggerPattern
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public TriggerPattern()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Evaluates the And/Or (A) condition.
		/// </summary>
		public void UpdateATriggerStatus()
		{
			// TODO [triggers]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Evaluates the main condition and runs the actions when the trigger holds.
		/// </summary>
		public void UpdateTriggerStatus()
		{
			// TODO [triggers]
		}
	}
}
