/*
 * Holds a payment result as a flat set of string properties with public getters and setters and no
 * logic of its own. No XML serialization attributes are applied, so with XmlSerializer the element
 * names are taken straight from the property names, lowercase as written. Renaming a property
 * therefore changes the element it expects.
 */
using System.Xml.Serialization;

namespace Models.DtoModels
{
    public class CCBPayRet
    {
        public string acquir { get; set; }
        public string allcardexp { get; set; }
        public string allcardno { get; set; }
        /// <summary>
        /// Money fields such as amount, chdamt, sumamt, tipsum and totamt are strings as well, so
        /// nothing here parses, checks or rounds them, and any numeric use needs a parse that can
        /// fail on malformed text.
        /// </summary>
        public string amount { get; set; }
        public string authno { get; set; }
        public string b1info { get; set; }
        public string b2info { get; set; }
        public string budatype { get; set; }
        public string cardno { get; set; }
        public string casher { get; set; }
        public string cashpc { get; set; }
        public string cashtn { get; set; }
        public string chdamt { get; set; }
        public string elsign { get; set; }
        public string expdat { get; set; }
        public string fccpid { get; set; }
        public string issuer { get; set; }
        public string jftype { get; set; }
        public string merccn { get; set; }
        public string mercen { get; set; }
        public string mercid { get; set; }
        public string oflflg { get; set; }
        public string operid { get; set; }
        public string otrtyp { get; set; }
        public string poscen { get; set; }
        public string pubacc { get; set; }
        public string qrcodetype { get; set; }
        public string refeno { get; set; }
        public string remark { get; set; }
        public string rspcde { get; set; }
        public string rspmes { get; set; }
        public string sigfre { get; set; }
        public string sumamt { get; set; }
        public string termbn { get; set; }
        public string termid { get; set; }
        public string termtn { get; set; }
        public string tipsum { get; set; }
        public string totamt { get; set; }
        public string trannm { get; set; }
        public string trantp { get; set; }
        public string trdttm { get; set; }
        /// <summary>
        /// Every property, ylywm included, defaults to null, so an element missing from the input
        /// leaves its property null rather than empty.
        /// </summary>
        public string ylywm { get; set; }
    }
 

}
