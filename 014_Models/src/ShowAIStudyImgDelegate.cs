namespace Models
{
    /// <summary>
    /// Declares a callback type that receives one byte array and returns nothing.
    /// </summary>
    public delegate void ShowAIStudyImgDelegate(byte[] bytes);
}
