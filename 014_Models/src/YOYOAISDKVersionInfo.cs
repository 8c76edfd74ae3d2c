/*
 * Holds the result of a version query: a code that starts at 0, an error message, and five version
 * strings that stay null until filled.
 */
namespace Models
{
    public class YOYOAISDKVersionInfo
    {
        /// <summary>
        /// Constructors
        /// </summary>
        public YOYOAISDKVersionInfo()
        { }

        public int Code = 0;

        public string ErrorMessage;

        public string SDKVersion;

        public string CameraVersion;

        public string MachineVersion;

        public string MatchingVersion;

        public string IdentifyVersion;
    }
}
