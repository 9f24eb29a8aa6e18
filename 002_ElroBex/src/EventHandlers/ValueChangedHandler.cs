/*
 * Delegate signature for value-change callbacks that receive a sender and the event arguments.
 */
using ElroBex.UI;
using ElroBex.Geom;
using System.Windows.Forms;

namespace EventHandlers
{
    delegate void ValueChangedHandler (object sender,
        TbqpCQmNGFgVJutpZbl.ValueChangedEventArgs eventArgs);
}
