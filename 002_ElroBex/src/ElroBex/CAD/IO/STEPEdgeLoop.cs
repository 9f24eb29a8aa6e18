/*
 * Groups a list of STEPEdge objects as one loop; the list starts empty.
 */
using System.Collections.Generic;

namespace ElroBex.CAD.IO
{
    internal class STEPEdgeLoop
    {
        public List<STEPEdge> Edges;

        public STEPEdgeLoop()
        {
            this.Edges = new List<STEPEdge>();
        }
    }
}
