namespace Melvanex.ESI
{
	/// <summary>
	/// Raised by a dictionary item when one of its properties changes; obj is the new value.
	/// </summary>
	public delegate void DictionaryPropertyChangedEventHandler(object sender, DictionaryProperty property, object obj);
}
