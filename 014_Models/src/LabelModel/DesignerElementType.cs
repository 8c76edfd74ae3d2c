namespace Models.LabelModel
{
    /// <summary>
    /// Kind of element placed on a label; stored numbers must stay stable.
    /// </summary>
    public enum DesignerElementType
    {
        Label = 0,

        Picture = 1,

        CurrentTime = 2,

        Field = 3,
    }
}
