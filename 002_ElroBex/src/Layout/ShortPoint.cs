/*
 * Point with 16-bit signed X and Y coordinates, each ranging from -32768 to 32767.
 */
namespace Layout
{
    internal struct ShortPoint
    {
        public short X;

        public short Y;
    }
}
