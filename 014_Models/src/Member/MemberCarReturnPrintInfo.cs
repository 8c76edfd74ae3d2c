/*
 * Serializable record of four strings, havenum, num, name and barcode, each behind plain get/set
 * accessors with no validation; unlike the other models it has no base class and raises no change
 * events.
 */
using System;

namespace Models.Member
{
    [Serializable]
    public class MemberCarReturnPrintInfo
    {
        private string _havenum;
        private string _num;
        private string _name;
        private string _barcode;

        public string havenum
        {
            get { return _havenum; }
            set { _havenum = value; }
        }

        public string num
        {
            get { return _num; }
            set { _num = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

    }
}
