
/*
 * Declares four button sets, OK through YesNoCancel, valued zero to three.
 */
namespace BribeVio.CommControls.CMessageBox
{
    public enum CMessageBoxButton
    {
        OK,
        OKCancel,
        YesNO,  
        YesNoCancel,
    }
}
