using System.ComponentModel;

namespace Melvanex.ExVariables
{
	/// <summary>
	/// The new value arrives as a string; the updated event below carries a double instead.
	/// </summary>
	public delegate void VariableValueChangedEventHandler(Variable variable, string newValue);
	public delegate void VariableUpdatedEventHandler(Variable variable, double dValue);
	public delegate void VariablePropertyChangedEventHandler(object sender, VariableProperty property, object obj);

    public delegate void SetValueDelegate();

    public enum VariableProperty
    {
        Modified, AddedVcollection, RemovedVcollection, AddedVariable, RemovedVariable, Name, DisplayName, Designer, DriveId,
        Description, VarType, Access, NonVolatile, InitialValue, DefaultValue, MaxValue, MinValue, MinFwVersion,
        MaxFwVersion, MinDriveType, MaxDriveType, Connection
    }
                       
    /// <summary>
    /// Short-backed positions: STRING is 0 and BLOB is 8; reordering changes every later number.
    /// </summary>
    public enum VarType : short
    {
        STRING, INT8, INT16, INT32, UINT8, UINT16, UINT32, DOUBLE, BLOB
    }

    /// <summary>
    /// READ_WRITE is 0, so an unset VarAccess reads as READ_WRITE.
    /// </summary>
    public enum VarAccess : short
    {
        READ_WRITE, READ_WRITE_PROTECTED, READ_ONLY, WRITE_ONLY
    }

    public enum VarPriority : short
    {
        BASIC, ADVANCED, ALL
    }
}
