namespace Renaming
{
	//determines whether renaming is allowed
	interface INameEditable
	{
		/// <summary>
		/// Implementers return false to forbid renaming and true to allow it.
		/// </summary>
		bool AllowNameEdit { get; }
	}
}
