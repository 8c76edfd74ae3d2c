namespace NorleRio.CommControls.CMessageBox
{
	/// <summary>
	/// None is zero, so a result that is never assigned reads as None.
	/// </summary>
	public enum CMessageBoxResult
	{
		None,
		OK,
		Cancel,
		Yes,
		No
	}
}
