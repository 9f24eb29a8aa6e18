/*
 * Defines one read-only flag saying whether name editing is allowed.
 */
namespace NameEditing
{
    interface INameEditPolicy
    {
        bool AllowNameEdit
        { get; }
    }
}
