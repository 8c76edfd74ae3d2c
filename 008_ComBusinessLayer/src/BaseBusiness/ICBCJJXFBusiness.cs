using Models;
using Models.DBModels;
using SeviceLayer;
using System;

namespace ComBusinessLayer.BaseBusiness
{
    public class ICBCJJXFBusiness
    {
        /// <summary>
        /// Holds the serial actually sent in the last payment, after truncation, so callers can
        /// read it back.
        /// </summary>
        static string ClientSNNew;

        /// <summary>
        /// 交易接口
        /// </summary>
        /// <param name="inString">JSON</param>
        /// <param name="outMemory">0,1接口(订单)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport(@"c:\ricom\trans.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "MenuApp")]

        private static extern System.Int32 MenuApp(string inString, ref byte outMemory);

        /// <summary>
        /// 工商银行掌纹支付交易
        /// </summary>
        /// <param name="client_sn">机器日期+流水</param>
        /// <param name="amount">支付金额</param>
        /// <param name="barcode">掌纹支付商户端条码</param>
        /// <returns></returns>
        public static PaymentResult Pay(string client_sn, string amount, string barcode)
        {
            PaymentResult con = new PaymentResult();
            con.Success = false;
            con.Message = "";
            try
            {
                ClientSNNew = client_sn;
                // The serial field is 16 characters; longer serials keep their rightmost 16, e.g.
                // an 18-character serial loses its first 2.
                if (ClientSNNew.Length > 16)
                {
                    ClientSNNew = ClientSNNew.SubStringByCharRight(16);
                }

                /**
                 * 01	交易码	2	01		01	消费交易码（25）	C	N
                   02	交易金额	12	000000000001		0000000000000001	单位：分后2 位小数。右侧补空格。	M	N
                   03	终端号	8	XXXXXXXX		12345678	与设备联系方式	M	AN
                   04	操作员号	8	90002X90	机器号+操作员号	97100001	1）预留40个字符的扩展	M	AN
                   05	交易流水	16	2016080801201608		20160808012016080201	机器号8+交易日期8	M	N
                   06	原交易金额	12	000000000000	无有8个空格	000000000000	退货使用	C	N
                   07	原商户订单号	8	00000000	无有8个空格	00000000	退货使用	C	ANS
                   08	原交易流水号	15	201608082000127	无有8个空格	020160808012160808201	退货使用	C	N
                   09	原交易日期	6	YYMMDD	无有6个空格	16082601	退货使用	C	N
                   10	原交易时间	6	HHMMSS	无有6个空格	173501	退货使用	C	N
                   11	保留域	2	空格			基线保留字段暂不启用。	M	AN
                   12	扩展域	35	条码	无有35个空格	XXXXXXXX	1 ）	金额应以实际扣款为准。	M	N
                   13	扫描枪类型	1	1、2		1	1：普通扫描枪2：掌纹支付机	C	AN 
                 * */
                string indata =
                    "25" +
                    amount.PadLeft(12, '0') + //支付金额
                    CommBusiness.GetMachNo().PadRight(8, ' ') +//终端号固定填写工行POS登录商户的终端号
                    CommBusiness.systemParam.SysUserModel.code.PadRight(8, ' ') +//操作员号预留40个字符的扩展,有8个空格
                    ClientSNNew.PadRight(16, ' ') +//流水固定填写机器号+日期
                    "".PadLeft(12, '0') +//原交易金额无有8个空格
                    "".PadLeft(8, '0') +//原商户订单号无有8个空格
                    "".PadLeft(15, '0') +//原交易流水号无有8个空格
                    "".PadLeft(6, '0') +//原交易日期无有6个空格
                    "".PadLeft(6, '0') +//原交易时间无有6个空格
                    "00"
                    + barcode.PadRight(35, ' ') //扩展域,掌纹机支付有35个空格
                    ;
                Log4NetService.NotesToFile("ICBCJJXFBusiness.Pay请求" + ClientSNNew);
                // The library writes its reply into this buffer; fields are read at fixed offsets,
                // so it must be at least 204 bytes long.
                Byte[] outMemory = new byte[512];
                MenuApp(indata, ref outMemory[0]);
                // Decodes all 512 bytes, including trailing zero bytes, so the string is never
                // empty and the empty check below only catches whitespace.
                String str = System.Text.Encoding.Default.GetString(outMemory, 0, outMemory.Length);
                Log4NetService.NotesToFile("ICBCJJXFBusiness.Pay返回" + str);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    // Return code is the first two characters; "00" is success.
                    string rtnCode = str.SubStringByCharLeft(2);
                    // Message text is the 32 bytes at offset 119.
                    string msg = System.Text.Encoding.Default.GetString(outMemory, 119, 32).Trim();
                    if (rtnCode.Equals("00"))
                    {
                        con.Success = true;
                        //支付方式
                        String payType = str.Substring(45, 2);
                        switch (payType)
                        {
                            case "R0":
                                con.PayWay = Constants.PAY_WECHAT;
                                break;
                            case "R1":
                                con.PayWay = Constants.PAY_ALIPAY;
                                break;
                            case "R2":
                                con.PayWay = Constants.PAY_UNIONPAY;
                                break;
                        }

                        // The bank order number is the 35 bytes at offset 169.
                        string orderNo = System.Text.Encoding.Default.GetString(outMemory, 169, 35).Trim();

                        ///工商银行没有返回一个支付单号，因此使用传入的流水
                        con.PaymentNo = client_sn;
                        con.ClientSN = client_sn;

                        con.OrderNo = orderNo;
                        con.Message = msg;
                    }
                    else
                    {
                        con.Message = msg;
                    }
                }
                else
                {
                    con.Message = "接口返回为空";
                }

            }
            catch (Exception e)
            {
                con.Message = e.Message;
                Log4NetService.NotesToFile("ICBCJJXFBusiness.Pay " + e.ToString());
            }

            // Set even on failure, so the caller can reconcile with the serial actually sent.
            con.ClientSNCheck = ClientSNNew;
            return con;
        }

        /// <summary>
        /// 工商银行掌纹支付退款
        /// </summary>
        /// <param name="sn">退款码</param>
        /// <param name="refund_amount">退款金额</param>
        /// <returns></returns>
        public static PaymentResult Refund(string sn, string refund_amount)
        {
            PaymentResult con = new PaymentResult();
            con.Success = false;
            con.Message = "";
            try
            {
                /**
                 * 代表一次退货交易
                    1	交易码	2	26		26	撤销交易码（26）	C	N
                    2	交易金额	12	000000000001		0000000000000001	单位：分后2位小数。右侧补空格。	M	N
                    3	终端号	8	XXXXXXXX		12345678	与设备联系方式	M	AN
                    4	操作员号	8	90002X90	机器号+操作员号	97100001	1）预留40个字符的扩展。	M	AN
                    5	交易流水	16	2016080801201608		20160808012016080201	机器号8+交易日期8	M	N
                    6	原交易金额	12	000000000000	无有8个空格	000000000000	退货使用	C	N
                    7	原商户订单号	8	00000000	无有8个空格	00000000	退货使用	C	ANS
                    8	原交易流水号	15	201608082000127	无有8个空格	020160808012160808201	退货使用	C	N
                    9	原交易日期	6	YYMMDD	无有6个空格	16082601	退货使用	C	N
                    10	原交易时间	6	HHMMSS	无有6个空格	173501	退货使用	C	N
                    11	保留域	2	空格			基线保留字段暂不启用。	M	AN
                    12	扩展域	35	条码	无有35个空格	XXXXXXXX	1 ）	金额应以实际扣款为准。	M	N
                    13	原交易票据号	35	XXXXXXXX		1234	2）断线重传时填写原交易票据号	C（此扩展域，含义2，3互相排斥）	AN
                    14	扫描枪类型	1	1、2			1：普通扫描枪2：掌纹支付机	C	AN 
                 * */
                //退货码固定传空格
                string indata =
                    "26" +
                    refund_amount.PadLeft(12, '0') + //退款金额
                    CommBusiness.GetMachNo().PadRight(8, ' ') +//终端号固定填写工行POS登录商户的终端号
                    CommBusiness.systemParam.SysUserModel.code.PadRight(8, ' ') +//操作员号预留40个字符的扩展,有16个空格
                    "".PadRight(16, ' ') + //流水固定填写机器号+日期
                    "".PadLeft(12, '0') + //原交易金额无有8个空格
                    "".PadLeft(8, '0') + //原商户订单号无有8个空格
                    "".PadLeft(15, '0') + //原交易流水号无有8个空格
                    "".PadLeft(6, '0') + //原交易日期无有6个空格
                    "".PadLeft(6, '0') + //原交易时间无有6个空格
                    "00"
                    + "".PadRight(35,' ') //扩展域,掌纹机支付有35个空格
                    + sn.PadRight(35,' ') //原交易票据号 退货时填写退款订单单号，支付宝，微信固定传空格，银联为交易flag+流水
                    ;
                // Refund leaves the serial field blank and identifies the original sale by the
                // 35-character receipt field appended after the barcode field.
                Log4NetService.NotesToFile("ICBCJJXFBusiness.Refund请求");
                Byte[] outMemory = new byte[512];
                MenuApp(indata, ref outMemory[0]);
                String str = System.Text.Encoding.Default.GetString(outMemory, 0, outMemory.Length);
                Log4NetService.NotesToFile("ICBCJJXFBusiness.Refund返回" + str);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    string rtnCode = str.SubStringByCharLeft(2);
                    string msg = System.Text.Encoding.Default.GetString(outMemory, 119, 32).Trim();
                    if (rtnCode.Equals("00"))
                    {
                        con.Success = true;

                        string refundOrderNo = System.Text.Encoding.Default.GetString(outMemory, 169, 35).Trim();

                        con.RefundOrderNo = refundOrderNo;
                        con.Message = msg;
                    }
                    else
                    {
                        con.Message = msg;
                    }
                }
                else
                {
                    con.Message = "接口返回为空";
                }

            }
            catch (Exception e)
            {
                con.Message = e.Message;
                Log4NetService.NotesToFile("ICBCJJXFBusiness.Refund " + e.ToString());
            }
            return con;
        }

        /// <summary>
        /// Returns the serial from the last Pay call; it is shared across calls and is null before
        /// any payment.
        /// </summary>
        public static string GetClientSNNew()
        {
            return ClientSNNew;
        }
    }
}
