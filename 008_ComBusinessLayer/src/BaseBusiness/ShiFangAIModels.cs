/*
 * Plain data shapes that Json.NET fills from the local ShiFang AI service's replies. One is a
 * general reply with version, exported file path and activation details; the other is a
 * recognition reply listing candidate codes with confidence scores.
 */
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness
{
    public class ShiFangAIResult
    {
        public int cmd { get; set; }
        public int status { get; set; }
        public string message { get; set; }
        public string ver { get; set; }
        /// <summary>
        /// A public field rather than a property; Json.NET fills public fields as well.
        /// </summary>
        public ShiFangAISDKInfo data;
        public string file { get; set; }
    }

    public class ShiFangAIDectResult
    {
        public int cmd { get; set; }
        public int status { get; set; }
        public string message { get; set; }
        public string requestId { get; set; }
        public List<ShiFangAIItem> data;
    }

    public class ShiFangAIItem
    {
        public string code { get; set; }
        public double confidence { get; set; }
    }


    public class ShiFangAISDKInfo
    {
        public bool activeFlag { get; set; }
        public string license { get; set; }
        public string storeNo { get; set; }
    }
}
