/*
 * Contract for objects that save and restore their state as a byte array.
 */
using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Geom;
using System.Windows.Forms;

namespace StateStorage
{
    interface IStateful
    {
        byte[] GetState();
        void SetState(byte[] rg);
    }
}
