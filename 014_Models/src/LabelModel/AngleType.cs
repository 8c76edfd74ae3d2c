namespace Models.LabelModel
{
    /// <summary>
    /// Values count quarter turns, so degrees equal the value times ninety.
    /// </summary>
    public enum AngleType
    {
        旋转0度 = 0,

        旋转90度 = 1,

        旋转180度 = 2,

        旋转270度 = 3
    }
}
