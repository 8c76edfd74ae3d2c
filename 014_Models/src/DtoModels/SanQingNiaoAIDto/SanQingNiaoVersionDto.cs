/*
 * Holds app type, version strings, and a product number derived from appType.
 */
using System;

namespace Models.DtoModels.SanQingNiaoAIDto
{
    [Serializable]
    public  class SanQingNiaoVersionDto
    {
        public int appType;
        public string version;
        public string internalVersion;
        public int product
        {
            // Takes the hundreds digit of appType: 2345 % 1000 = 345, then 345 / 100 = 3. The
            // division is integer division before the cast, so Math.Floor receives a whole number;
            // for negative appType, -2345 gives -345 then -3.
            get { return (int)Math.Floor(((double)(appType % 1000 / 100))); }
        }
    }
}
