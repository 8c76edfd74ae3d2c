namespace NorleRio.CommControls.CMessageBox
{
	/// <summary>
	/// None is zero and therefore the default, so no image is shown unless one is set.
	/// </summary>
	public enum CMessageBoxImage
	{
		None,
		Error,
		Question,
		Warning,
		Success
	}
}
