namespace Models.LabelModel
{
    /// <summary>
    /// Picks how a designer element renders: plain, as a barcode, or as a QR code.
    /// </summary>
    public enum DesignerElementPresentType
    {
        默认 = 0,
        条码 = 1,
        二维码 = 2
    }
}
