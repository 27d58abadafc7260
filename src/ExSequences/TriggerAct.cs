using System;

namespace Melvanex.ExSequences
{
	/// <summary>
	/// The action a TriggerAction performs on its page control. PC_NoAction is 0, so a new
	/// TriggerAction, whose action is never set, does nothing.
	/// </summary>
	public enum TriggerAct
	{
		PC_NoAction, PC_Enable, PC_Disable, PC_Visible, PC_Invisible, PC_ChangeColor1, PC_ChangeColor2,
		PC_Change_X, PC_Change_Y, PC_Change_Width, PC_Change_Height, PC_ChangeText, PC_ChangeValue,
		PC_ChangePattern, PC_Blink, PC_ChangeFormat, PC_GetVariableValue, PC_ChangeVariableValue,
		PC_ChangeScale, PC_Change_Variable_Value, PC_ChangeStartPoint, PC_ChangeEndPoint,
		PC_ChangeSelection, PC_ChangeMask, PC_Filter, PC_Run, PC_Enable_VC, PC_Disable_VC,
		PC_Change_MaxCount, PC_SetScope, PC_Stop, PC_Auto, PC_Single
	}
}
