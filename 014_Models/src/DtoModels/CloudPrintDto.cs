namespace Models.DtoModels
{
    /// <summary>
    /// POST /api/front/print/cloud
    /// </summary>
    public class CloudPrintDto
    {
        /// <summary>
        /// 导购卡号，必填
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 单号，必填
        /// </summary>
        public string pono { get; set; }

        /// <summary>
        /// 设备名称，必填
        /// </summary>
        public string name { get; set; }

    }
}
