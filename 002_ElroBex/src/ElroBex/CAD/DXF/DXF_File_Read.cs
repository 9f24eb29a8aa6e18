using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Resources;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Util;

namespace ElroBex.CAD.DXF
{
}
