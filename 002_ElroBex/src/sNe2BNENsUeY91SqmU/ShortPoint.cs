namespace sNe2BNENsUeY91SqmU
{
    internal struct ShortPoint
    {
        public short X;

        public short Y;
    }
}
