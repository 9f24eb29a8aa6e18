/*
 * Two notification callbacks, each taking a string and an object argument.
 */
using System.Windows.Forms;
using ElroBex.Geom;

namespace PropertyNotification
{
    interface IPropertyNotifier
    {
        void PropertyChanged(string p0, object p1);
        void PropertyChanging(string p0, object p1);
    }
}
