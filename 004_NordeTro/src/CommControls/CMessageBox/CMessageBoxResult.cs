namespace NordeTro.CommControls.CMessageBox
{
    /// <summary>
    /// None is 0, which is also the value of a result that is never assigned.
    /// </summary>
    public enum CMessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
    }
}
