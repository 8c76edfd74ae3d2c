namespace NorleRio.CommControls.CMessageBox
{
	/// <summary>
	/// Names and order match CMessageBoxResult, so a cast between them keeps the name.
	/// </summary>
	public enum CMessageBoxDefaultButton
	{
		None,
		OK,
		Cancel,
		Yes,
		No
	}
}
