/*
 * Declares five default-button choices, None through No, valued zero to four.
 */
namespace BribeVio.CommControls.CMessageBox
{
    public enum CMessageBoxDefaultButton
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
    }
}
