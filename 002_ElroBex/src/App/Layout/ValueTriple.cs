/*
 * Holds three integers as one value type, copied whole on assignment.
 */
namespace App.Layout
{
    internal struct ValueTriple
    {
        public int First;
        public int Second;
        public int Third;
    }
}
