/*
 * Plain data record holding a product entry's identifiers, operator fields, creation and update
 * times, and status.
 */
using System;

namespace Models.Favourable
{
    public class FavProductDto
    {
        public string fid { get; set; }
        public DateTime createtime { get; set; }
        public string productid { get; set; }
        public string opername { get; set; }
        public string operid { get; set; }
        public int id { get; set; }
        public DateTime updatetime { get; set; }
        public int spid { get; set; }
        public int sid { get; set; }
        public int status { get; set; }
    }
}
