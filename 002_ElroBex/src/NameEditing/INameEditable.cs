/*
 * Lets an object report whether its name may be edited.
 */
namespace NameEditing
{
	internal interface INameEditable
	{
		bool AllowNameEdit
		{
			get;
		}
	}
}
