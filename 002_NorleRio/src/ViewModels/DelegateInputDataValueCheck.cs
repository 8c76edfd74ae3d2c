namespace NorleRio.ViewModels
{
	/// <summary>
	/// This is a distinct type from DelegateInputDataValuQuery even though both map a string to an
	/// int.
	/// </summary>
	public delegate int DelegateInputDataValueCheck(string data);
}
