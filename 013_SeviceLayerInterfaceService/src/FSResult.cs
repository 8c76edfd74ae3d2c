/*
 * Holds one call's outcome: a success flag, orderno, an error message and AuthCode.
 */
namespace SeviceLayer.InterfaceService
{
	public class FSResult
	{

		public bool IsSUCCESS { get; set; }

		public string orderno { get; set; }

		public string ErrorMsg { get; set; }

		public string AuthCode { get; set; }

	}
}
