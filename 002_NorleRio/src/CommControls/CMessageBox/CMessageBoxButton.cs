namespace NorleRio.CommControls.CMessageBox
{
	/// <summary>
	/// Values follow declaration order, so reordering changes what a stored integer means.
	/// </summary>
	public enum CMessageBoxButton
	{
		OK,
		OKCancel,
		YesNO,
		YesNoCancel
	}
}
