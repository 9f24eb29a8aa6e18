namespace ElroBex.Geom.OcTree
{
    // Named by a using line only; the namespace holds no type yet.
}
