/*
 * Common header inherited by AddGroupReuslt, GroupListResult and MemberFaceInfoReuslt: an integer
 * code and a message.
 */
namespace Models.SunmiModels
{
    public class ResultRootBase
    {
        private int _code;
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _msg;
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
    }
}
