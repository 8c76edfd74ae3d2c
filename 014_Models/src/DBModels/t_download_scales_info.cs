/*
 * Holds seven values as plain auto-properties, with no change notification and no checks, so each
 * starts at its type default.
 */
using System;

namespace Models.DBModels
{
    public class t_download_scales_info
    {
        public int Id { set; get; }
        public int sid { get; set; }
        public int spid { set; get; }
        public DateTime DownloadTime { set; get; }
        public string ScalesNo { set; get; }
        public string IpAddress { set; get; }
        public string UniqueCode { set; get; }
    }
}
