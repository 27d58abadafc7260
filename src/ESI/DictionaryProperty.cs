namespace Melvanex.ESI
{
	/// <summary>
	/// Which property of a dictionary item (Object, DataType, SubItem) changed.
	/// </summary>
	public enum DictionaryProperty
	{
		Index, Name, Type, BitSize, BitOffs, SubIdx, Info, Flags
	}
}
