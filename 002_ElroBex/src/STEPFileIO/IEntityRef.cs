/*
 * A STEP entity reference that reports whether it is defined.
 */
namespace STEPFileIO
{
	public interface IEntityRef
	{
		bool IsDefined { get; }
	}
}
