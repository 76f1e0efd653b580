/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace MultiOne.Forms.Export
{
    internal delegate void UpdateButtonsInView();
}
