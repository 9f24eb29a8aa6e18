/*
 * Contract for reading an object's state out as bytes and loading it back from bytes.
 */
namespace Persistence
{
    interface IStateSerializable
    {
        byte[] GetState();

        void SetState(byte[] state);
    }
}
