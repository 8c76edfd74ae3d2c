namespace Models
{
    /// <summary>
    /// Declares a callback type that receives one YOYOAIResult and returns nothing.
    /// </summary>
    public delegate void ShowAIProductDelegate(Models.YOYOAIResult ret);
}
