/*
 * Public fields only: no properties, initializers or change notifications; strings start null and
 * ints zero.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class versioninfo
    {
        public int vcode;
        public string vname;
        public string remark;
        public string downaddress;
        public string updateaddress;
        public int forceupdate;
        public string updateinfo;
    }
}
