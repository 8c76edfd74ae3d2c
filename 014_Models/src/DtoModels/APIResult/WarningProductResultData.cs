/*
 * Wraps a result: retcode and retmsg carry its status, other fields describe the call, and data
 * holds the paged item list.
 */
namespace Models.DtoModels.APIResult
{
    public class WarningProductResultData
    {
        public Data data { get; set; }
        public string otherdata { get; set; }
        public string requesttime { get; set; }
        public string responsetime { get; set; }
        public int retcode { get; set; }
        public string retmsg { get; set; }
        public int runtime { get; set; }
        public string server { get; set; }
        public int sid { get; set; }
        public int spid { get; set; }
        public string uri { get; set; }
        public string uuid { get; set; }
    }
}
