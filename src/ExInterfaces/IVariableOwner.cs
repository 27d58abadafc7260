using Melvanex.ExVariables;

// ----------------------------------------------------------------------------
namespace Melvanex.ExInterfaces
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Something that holds variables under a root collection: the application, a drive or a
	/// page. Full names start with VownerName, e.g. "Drive.Display.Units.Current2".
	/// </summary>
	public interface IVariableOwner
	{
		// ----------------------------------------------------------------
		/// <summary>
		/// The root collection.
		/// </summary>
		Vcollection Vcollection { get; }

		// ----------------------------------------------------------------
		/// <summary>
		/// First segment of the full names ("Application", "Drive", ...).
		/// </summary>
		string VownerName { get; }

		// ----------------------------------------------------------------
		/// <summary>
		/// The variable with this full dotted name; null if absent.
		/// </summary>
		Variable GetVariable(string fullName);

		// ----------------------------------------------------------------
		/// <summary>
		/// The collection with this full dotted name; null if absent.
		/// </summary>
		Vcollection GetStructure(string fullName);

		// ----------------------------------------------------------------
		/// <summary>
		/// True when v belongs to this owner.
		/// </summary>
		bool HasVariable(Variable v);

		// ----------------------------------------------------------------
		/// <summary>
		/// True when the collection belongs to this owner.
		/// </summary>
		bool HasStructure(Vcollection vc);
	}
}
