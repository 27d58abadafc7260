namespace Melvanex.ESI
{
	/// <summary>
	/// Raised by an Object when its live value changes; the new value arrives as text.
	/// </summary>
	public delegate void ObjectValueChangedEventHandler(Object o, string newValue);
}
