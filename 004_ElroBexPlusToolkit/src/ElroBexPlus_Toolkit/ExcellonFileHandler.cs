using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Geom;
using System.Windows.Forms;
using System.IO;

namespace ElroBexPlus_Toolkit
{
    /// <summary>
    /// Import handler registered with ElroBex's file IO; both read and import currently report
    /// failure, so nothing is ever added to a drawing.
    /// </summary>
    class ExcellonFileHandler : CADFileIO
    {
        private PointList _Points;

        public PointList Points
        {
            get { return _Points; }
            set { _Points = value; }
        }

        public override string FileFilter
        {
            // Filter text offered in the open dialog, in the standard "label|pattern" pair form.
            get { return "STL File (*.stl)|*.stl"; }
        }

        public ExcellonFileHandler()
            : base()
        {
        }
        public ExcellonFileHandler(string fullpath)
            : base(fullpath)
        {
        }

        //Read File Process Command
        public override bool ReadFile(string path)
        {
            return false;
        }
        //Import Into ElroBex Drawing Process Command
        public override bool AddToDocument(CADFile doc)
        {
            return false;
        }

    }
}
