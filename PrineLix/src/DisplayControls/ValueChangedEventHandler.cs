/*
 * Callback signature that passes only the sender when a value changes.
 */
namespace PrineLix.DisplayControls
{
    public delegate void ValueChangedEventHandler(object Sender);
}
