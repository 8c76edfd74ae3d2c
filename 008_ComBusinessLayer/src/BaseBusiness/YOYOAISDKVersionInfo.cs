/*
 * Holds a status code, an error message and five version strings as public fields, with no logic.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public class YOYOAISDKVersionInfo
    {

        public int Code;
        public string ErrorMessage; 
        public string SDKVersion; 
        public string CameraVersion; 
        public string MachineVersion; 
        public string MatchingVersion; 
        public string IdentifyVersion;
    }
}
