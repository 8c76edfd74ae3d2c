/*
 * Reads a card serial number through an RFICCardBusiness instance held in a static field, using
 * fixed device settings and key bytes.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Text;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 中白读卡器功能
    /// </summary>
    public static class ZBWICCardBusiness
    {
        private static IRFICCardBusiness rfICCardBusiness = new RFICCardBusiness();

        /// <summary>
        /// 读取卡片编号
        /// </summary>
        /// <returns></returns>
        public static BusunessResult Read_Card()
        {
            //默认设备地址
            int icdev = 0x00;
            //默认密钥
            byte[] buffer_4 = System.Text.Encoding.ASCII.GetBytes("836954");

            var result = rfICCardBusiness.Read_Card((short)icdev, 9600, 1, buffer_4);
            if (!result.Success)
            {
                // Reader failures are passed through unchanged and are not logged.
                return result;
            }

            // The returned bytes are read as ASCII, lowercased and stripped of trailing 'f'
            // characters, so a raw "1A2BFF" comes back as "1a2b".
            string serialNo = System.Text.Encoding.ASCII.GetString((byte[])result.Data).ToLower().TrimEnd('f');
            Log4NetService.NotesToFile("ZBWICCard读卡成功:" + serialNo);
            return new BusunessResult(true, "读卡成功", serialNo);
        }
    }
}
