namespace NordeTro.CommControls.CMessageBox
{
    /// <summary>
    /// None is 0, so a field of this type that is never assigned reads as None.
    /// </summary>
    public enum CMessageBoxImage
    {
        None,
        Error,
        Question,
        Warning,
        Success,
    }
}
