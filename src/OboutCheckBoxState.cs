/*
 * Check states with fixed integer values: Unchecked 1, Checked 2, PartiallyChecked 3.
 */
namespace Obout.Interface
{
    public enum OboutCheckBoxState
    {
        Checked = 2,
        Unchecked = 1,
        PartiallyChecked = 3
    }
}
