/*
 * Classifies and decodes scanned codes. GetCodeType sorts a code, in a fixed order, into one of
 * these kinds: a color-size product code, a payment code, a member code, a
 * ChaoAiPayBusiness.isChaoAiPayCode match, a scale barcode or an ordinary product code. It relies
 * on the pattern checks in this class to do so. A scale barcode starts with the configured prefix,
 * then a five-character product key, then one or two five-digit fields, and the
 * DigitalScaleBarSelType setting decides whether each field holds weight, amount or price.
 * JudgeElecProduct and JudgeScanBarCode decode these fields into a sale-detail line, dividing each
 * one by a power of ten from RetBitsNum. GetProductModeByElcBarCode wraps JudgeElecProduct to hand
 * back the product with the scanned quantity, and iSaveBarCodeIdFlag tests a candidate prefix
 * against the patterns the other checks claim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using System.Text.RegularExpressions;
using SeviceLayer;
using SeviceLayer.DbService;
using System.Data;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 条码业务层
    /// </summary>
    public class BarCodeBusiness : IBarCodeBusiness
    {
        /// <summary>
        /// Used only to load size rows for item type 7 products, when a scanned price is matched to
        /// a size price.
        /// </summary>
        private ProductDBBusiness productBusiness = new ProductDBBusiness();

        /// <summary>
        /// 结算码判断
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool IsPayBarCode(string Value)
        {
            // Three code families count as payment codes. The first is exactly 18 digits starting
            // 10 to 15, the second is 16 to 24 digits starting 25 to 30, and the third is anything
            // IsUnionPayBarCode accepts. The first two patterns are anchored at both ends, so
            // extra or non-digit characters fail them.
            if (Regex.IsMatch(Value, "^[1][0-5]\\d{16}$"))
            {
                return true;
            }
            else if (Regex.IsMatch(Value, "^(25|26|27|28|29|30)\\d{14,22}$"))
            {
                return true;
            }
            else if (IsUnionPayBarCode(Value))
            {  //20190713增加银联码前缀
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是银联条码	add 20190913 ，银联为62
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool IsUnionPayBarCode(string code)
        {
            // Only the prefix and the length are tested and the other characters are not checked,
            // so any 18-character code starting 62 passes; a null code throws here.
            if (code.StartsWith("62") && code.Length >= 18)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 13位电子秤条码校验位
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetBarCodeParityBit(string code)
        {
            
            // Computes the check digit for the thirteenth character from the first twelve, which
            // the caller then compares against that character.
            string _strcode = code;
            int iS1 = 0;
            int iS2 = 0;

            // Digits at indexes 0, 2, ..., 10 are summed into iS1 and those at 1, 3, ..., 11 into
            // iS2; iS2 is later weighted by 3. A code shorter than twelve characters or one
            // holding a non-digit throws in this loop.
            for (int i = 0; i < 11; i += 2)
            {
                string iS1_Temp = mid(_strcode, i, 1);
                string iS2_Temp = mid(_strcode, i + 1, 1);
                iS1 += Convert.ToInt32(iS1_Temp);
                iS2 += Convert.ToInt32(iS2_Temp);
            }
            iS1 += iS2 * 3;
            // 250 is a multiple of ten larger than the biggest possible weighted sum, 6*9 + 3*6*9
            // = 216, so the result is the digit that lifts the sum to a multiple of ten. For
            // example, 200000100000 sums to 3, and (250 - 3) % 10 = 7.
            iS1 = 250 - iS1;
            iS1 = iS1 % 10;
           
            
            return Convert.ToString(iS1);
        }

        /// <summary>
        /// 获取指定位置指定数量的字符
        /// </summary>
        /// <param name="s"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private string mid(string s, int start, int length)
        {
            // An out-of-range start or length throws ArgumentOutOfRangeException, which the
            // callers of GetBarCodeParityBit catch.
            return s.Substring(start, length);
        }

        /// <summary>
        /// 判断保存前段码(无需保存返回1，不符合返回负值)
        /// </summary>
        /// <param name="sPreStr"></param>
        /// <returns></returns>
        public int iSaveBarCodeIdFlag(string sPreStr)
        {
            // Tests a candidate scale prefix before it is saved: 0 means acceptable, and each
            // negative value names a conflict. Non-digits, including an empty string, give -6, and
            // anything longer than two characters gives -1, so the later checks only ever see one
            // or two digits.
            if (!Regex.IsMatch(sPreStr, "^\\d+$"))
            {
                return -6;
            }

            // The later codes mirror the other detectors: -2 for 10 to 15 and -3 for 25 to 30,
            // which are the payment prefixes in IsPayBarCode; -4 for 62, the IsUnionPayBarCode
            // prefix; -7 for 00, the isWXMemberCode prefix; and -5 for 31.
            if (sPreStr.Length > 2)
            {
                return -1;
            }
            else if (Regex.IsMatch(sPreStr, "^[1][0-5]\\d{0,1}$"))
            {
                return -2;
            }
            else if (Regex.IsMatch(sPreStr, "^(25|26|27|28|29|30)\\d{0,1}$"))
            {
                return -3;
            }
            else if (sPreStr.StartsWith("62"))
            {
                return -4;
            }
            else if (sPreStr.StartsWith("31"))
            {
                return -5;
            }
            else if (sPreStr.StartsWith("00"))
            {//微信会员码
                return -7;
            }
            // Any prefix not caught above is accepted, e.g. 20, or a single digit such as 1 or 6,
            // since all the patterns above need two characters.
            return 0;
        }

        /// <summary>
        /// 根据设置小数位返回进制
        /// </summary>
        /// <param name="iDigitBits">小数位数</param>
        /// <returns></returns>
        private static int RetBitsNum(int iDigitBits)
        {
            // Maps 0 to 4 to 1, 10, 100, 1000 and 10000; anything else, including 5 and negative
            // values, falls back to 1, so the field is used undivided. Callers pass the weight and
            // amount precision settings plus one, so precision 2 gives 1000, and they pass the
            // piece-count setting as it is.
            int iTemp = 1;
            switch (iDigitBits)
            {
                case 0:
                    iTemp = 1;
                    break;
                case 1:
                    iTemp = 10;
                    break;
                case 2:
                    iTemp = 100;
                    break;
                case 3:
                    iTemp = 1000;
                    break;
                case 4:
                    iTemp = 10000;
                    break;
                default:
                    iTemp = 1;
                    break;
            }

            return iTemp;
        }

        /// <summary>
        ///判断是否为电子秤扫码入库
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_sale_detail_Model JudgeScanBarCode(string code)
        {
            // Builds a sale-detail line straight from a scale barcode without converting a product
            // record. The name and the 1.5 price are placeholders, and the product lookup only
            // serves to reject stopped items and to choose the piece-count divisor. Returns null
            // when no prefix is configured, the code lacks the prefix, the length does not fit the
            // layout, or the checksum test fails.
            t_sale_detail_Model tmpModel = null;

            string BarCodeId = CommBusiness.sysElecParam.DigitalScaleBarCodeId;
            string DigitalScaleBarSelType = CommBusiness.sysElecParam.DigitalScaleBarSelType;

            // Divisors for the five-digit fields. These int.Parse calls run outside the try block,
            // so a non-numeric precision setting throws from here. For example, amount precision 1
            // gives RetBitsNum(2) = 100, which turns 01234 into 12.34.
            int iRatio = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision) + 1);
            int iWeightRatio = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleWeightPrecision) + 1);//重量进制
            int iWeightRatioAmt = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision) + 1);//金额进制
            int iWeightRatioNums = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleNumsPrecision));//数量进制

            //检查生鲜秤位
            try
            {
                // The checksum is checked only when bStartCheckBit is 1 and the layout is 0 or 1,
                // the two 13-character layouts. Any exception inside, such as one from a short
                // code or a non-numeric layout setting, is swallowed and parsing goes on as if the
                // check had passed.
                if (CommBusiness.sysElecParam.bStartCheckBit == "1" && int.Parse(CommBusiness.sysElecParam.DigitalScaleBarSelType) < 2)
                {//13位距阵码
                    string parity = GetBarCodeParityBit(code);
                    string brcodeParity = code.Substring(12, 1);
                    if (!parity.Equals(brcodeParity))
                    {
                        return null;
                    }
                }
            }
            catch { }

            tmpModel = new t_sale_detail_Model();
            if (!string.IsNullOrEmpty(BarCodeId))
            {
                // The five characters after the prefix form the product key; a code too short for
                // them throws ArgumentOutOfRangeException to the caller.
                if (code.StartsWith(BarCodeId))
                {
                    //条码结构：5位前缀+ 5位原商品条码  +  5位小数  + 2位校验位[可选]
                    string _ProductCode = code.Substring(BarCodeId.Length, 5);
                    List<t_bi_product_Model> _productmodellist = new List<t_bi_product_Model>();
                    // Only the first match is used. With no match the line is still built from the
                    // placeholders, while a match that is not sellable (sellflag other than 1, or
                    // itemstatus 2) ends the scan with null.
                    _productmodellist = DBBusiness.ProductBusiness.QueryProductByCode(_ProductCode);//电子秤前缀+后5
                    t_bi_product_Model ProductModel = null;
                    if (_productmodellist != null && _productmodellist.Count > 0)
                    { ProductModel = _productmodellist[0]; }
                    if (ProductModel != null)
                    {
                        if (ProductModel.sellflag != 1 || ProductModel.itemstatus == 2)//停售不读取
                        {
                            return null;
                        }
                    }

                    string _WeightOrAmt = "1";
                    decimal _Amount = 0, _Price = 0;

                    tmpModel.productname = "称重商品";
                    tmpModel.rrprice = 1.5m;
                    // Layouts by setting: 0 is weight only and 1 is amount only, both 13
                    // characters long. 2 is weight then amount, 3 is weight then price, 4 is
                    // amount then weight and 5 is price then weight, all 18 characters long. An
                    // unlisted setting skips the switch and returns the placeholder line without
                    // reading any field.
                    switch (DigitalScaleBarSelType)
                    {   
                        case "0":
                            if (code.Length == 13)
                            {
                                tmpModel.productcode = code.Substring(2, 5);
                            }
                            else
                            {
                                // Nulling tmpModel makes the method return null for a code of the
                                // wrong length.
                                tmpModel = null;
                                break;
                            }
                            // Quantity comes from the weight field, and pricetype 3 items divide
                            // by the piece-count ratio instead of the weight ratio. For example,
                            // 00003 with count precision 0 is 3 pieces, while 01250 with weight
                            // precision 2 is 1.25.
                            _WeightOrAmt = code.Substring(BarCodeId.Length + 5, 5);
                            if (ProductModel != null && ProductModel.pricetype == 3)
                            {
                                tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                            }
                            else
                            {
                                tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                            }
                            break;
                        case "1":
                            if (code.Length == 13)
                            {
                                tmpModel.productcode = code.Substring(2, 5);
                                // Only the amount is printed on this layout, so quantity is the
                                // amount divided by a price. The divisor is sellprice when
                                // ElecPrnActSalePrice is not 1 and sellprice is nonzero, otherwise
                                // rrprice; for example, 12.00 over the placeholder 1.5 gives 8.
                                // Rounding to six places keeps fractional weights.
                                _Amount = decimal.Parse(code.Substring(BarCodeId.Length + 5, 5)) / iRatio;
                                tmpModel.iscanproductflag = 1;
                                tmpModel.rramt = _Amount;
                                if (CommBusiness.sysPrnParam.ElecPrnActSalePrice != "1" && tmpModel.sellprice != 0)
                                {
                                    //自动计算处数量
                                    tmpModel.qty = Math.Round((_Amount / tmpModel.sellprice), 6);//标签价
                                }
                                else
                                {
                                    tmpModel.qty = Math.Round((_Amount / tmpModel.rrprice), 6);
                                }
                            }
                            else
                            {
                                tmpModel = null;
                            }
                            break;

                        case "2":
                            if (code.Length == 18)
                            {
                                tmpModel.productcode = code.Substring(2, 5);
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 5, 5);
                                string _AmountStr = code.Substring(BarCodeId.Length + 10, 5);
                               
                                if (ProductModel != null && ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }

                                // The unit price is derived as amount over weight, so 30.00 over
                                // 1.5 gives 20; a zero weight field makes this decimal division
                                // throw.
                                _Amount = decimal.Parse(_AmountStr) / iRatio;
                                tmpModel.iscanproductflag = 1;//强制修改条码上的金额
                                tmpModel.rramt = _Amount;//此金额为扫码重量的总金额
                                tmpModel.rrprice = Math.Round((_Amount / tmpModel.qty), 6);
                                // For item type 7, the first size in list order whose sellprice
                                // lies within 1.01 of the derived price is recorded as
                                // productspecprice. For example, a derived 20.00 with sizes 18.50
                                // and 19.50 picks 19.50; with no match, productspecprice is left
                                // untouched.
                                if (ProductModel != null && ProductModel.itemtype == 7)
                                {
                                    List<t_bi_product_size_Model> productsizelist = new List<t_bi_product_size_Model>();
                                    productsizelist = productBusiness.GetProductSizeList(tmpModel.productid);
                                    foreach (t_bi_product_size_Model item in productsizelist)
                                    {
                                        if (Math.Abs(item.sellprice - tmpModel.rrprice) <= 1.01m)
                                        {
                                            tmpModel.productspecprice = item.sellprice;
                                            break;
                                        }
                                    }
                                }
                                
                            }
                            else
                            {
                                tmpModel = null;
                            }
                            break;
                        case "3":
                            if (code.Length == 18)
                            {
                                tmpModel.productcode = code.Substring(2, 5);
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 5, 5);
                                string _Price1 = code.Substring(BarCodeId.Length + 10, 5);
                                if (ProductModel != null && ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }
                                // The barcode carries the unit price itself, which replaces the
                                // placeholder rrprice; no amount is set on this layout.
                                _Price = decimal.Parse(_Price1) / iRatio;
                                tmpModel.rrprice = _Price;
                            }
                            else
                            {
                                tmpModel = null;
                            }
                            break;

                        case "4":
                            if (code.Length == 18)
                            {
                                tmpModel.productcode = code.Substring(2, 5);
                                // Same as layout 2 with the two fields swapped: the amount comes
                                // first and the weight second.
                                string _AmountStr = code.Substring(BarCodeId.Length + 5, 5);
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 10, 5);
                                tmpModel.iscanproductflag = 1;//强制修改条码上的金额
                                if (ProductModel != null && ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }
                                _Amount = decimal.Parse(_AmountStr) / iRatio;
                                tmpModel.rramt = _Amount;//此金额为扫码重量的总金额
                                tmpModel.rrprice = Math.Round((_Amount / tmpModel.qty), 6);//rr_price会影响销售金额
                                if (ProductModel != null && ProductModel.itemtype == 7)
                                {
                                    List<t_bi_product_size_Model> productsizelist = new List<t_bi_product_size_Model>();
                                    productsizelist = productBusiness.GetProductSizeList(tmpModel.productid);
                                    foreach (t_bi_product_size_Model item in productsizelist)
                                    {
                                        if (Math.Abs(item.sellprice - tmpModel.rrprice) <= 1.01m)
                                        {
                                            tmpModel.productspecprice = item.sellprice;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                tmpModel = null;
                            }
                            break;
                        case "5":
                            if (code.Length == 18)
                            {
                                tmpModel.productcode = code.Substring(2, 5);
                                // Same as layout 3 with the price field first and the weight
                                // second.
                                string _Price1 = code.Substring(BarCodeId.Length + 5, 5);
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 10, 5);
                                if (ProductModel != null && ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }
                                _Price = decimal.Parse(_Price1) / iRatio;
                                tmpModel.rrprice = _Price;
                            }
                            else
                            {
                                tmpModel = null;
                            }
                            break;
                    }
                    return tmpModel;
                }
            }

            return null;
        }

        /// <summary>
        /// 判断电子秤商品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_sale_detail_Model JudgeElecProduct(DataTable ProductList, string code, out string sRetMsg)
        {
            // Unlike JudgeScanBarCode, this starts from the product record. It looks the key up
            // with the scale-product query, optionally retries by size code, rejects unsellable
            // products, converts the product into a detail line, and then overwrites quantity,
            // price and amount from the barcode. sRetMsg is filled only for a failed checksum or a
            // stopped product; every other null return leaves it empty.
            DetailBusiness business = new DetailBusiness();
            t_sale_detail_Model tmpModel = null;
            sRetMsg = "";
            
            string BarCodeId = CommBusiness.sysElecParam.DigitalScaleBarCodeId;
            string DigitalScaleBarSelType = CommBusiness.sysElecParam.DigitalScaleBarSelType;

            int iRatio = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision) + 1);
            int iWeightRatio = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleWeightPrecision) + 1);//重量进制
            int iWeightRatioAmt = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision) + 1);//金额进制
            int iWeightRatioNums = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleNumsPrecision));//数量进制

            //检查生鲜秤位
            try
            {
                // Same guarded checksum test as in JudgeScanBarCode; a mismatch here also sets the
                // message for the caller.
                if (CommBusiness.sysElecParam.bStartCheckBit == "1" && int.Parse(CommBusiness.sysElecParam.DigitalScaleBarSelType) < 2)
                {//13位距阵码
                    string parity = GetBarCodeParityBit(code);
                    string brcodeParity = code.Substring(12, 1);
                    if (!parity.Equals(brcodeParity))
                    {
                        sRetMsg = "称重商品13位标准条码不规范，请检查！";
                        return null;
                    }
                }
            }
            catch { }

            if (!string.IsNullOrEmpty(BarCodeId))
            {
                // The prefix test is a plain StartsWith, so the prefix length decides where the
                // product key and the fields begin.
                if (code.StartsWith(BarCodeId))
                {//扫电子秤商品条码
                    Log4NetService.NotesToFile("扫电子秤商品条码：" + code);
                    //条码结构：5位前缀+ 5位原商品条码  +  5位小数  + 2位校验位[可选]
                   
                    string _ProductCode = code.Substring(BarCodeId.Length, 5);
                    //从本地查询
                    t_bi_product_Model ProductModel = GetElecProductModel(_ProductCode);

                    //以条码查找不到时，改为仅查询商品编码再查询一次
                    if (CommBusiness.systemParam.DigitalScaleProSpecElecFlag == "1" && ProductModel == null)
                    {
                        // The size-code retry runs only when DigitalScaleProSpecElecFlag is 1 and
                        // the first lookup found nothing.
                        ProductModel = GetElecProductModelBySpec(_ProductCode);
                    }
                    if (ProductModel != null)
                    {
                        if (ProductModel.sellflag != 1 || ProductModel.itemstatus == 2)//未过审的商品不能销售
                        {
                            sRetMsg = Constants.ProductStopWarning;
                            return null;
                        }
                    }
                    // Without a product record no line is built, and the method returns null with
                    // an empty message.
                    if (ProductModel != null)
                    {
                        string _WeightOrAmt = "1";
                        decimal _Amount = 0, _Price = 0;
                        // The converted product supplies the name and prices; each layout below
                        // then replaces fields with values from the barcode.
                        tmpModel = business.ProductModelChangeDetail(ProductModel);

                        switch (DigitalScaleBarSelType)
                        {
                            case "0":
                                if (code.Length != 13)
                                {
                                    tmpModel = null;
                                    break;
                                }
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 5, 5);
                                if (ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                    // Applies only to layout 0 with non-count pricing, and doubles
                                    // the quantity, e.g. 1.25 becomes 2.5.
                                    if (CommBusiness.sysElecParam.bElecCovertUnit == "1")
                                    {
                                        //扫码称重转换生鲜秤单位[公斤、斤]
                                        tmpModel.qty = tmpModel.qty * 2;
                                    }
                                }
                                break;
                            case "1":
                                if (code.Length != 13)
                                {
                                    tmpModel = null;
                                    break;
                                }
                                // Amount-only layout: the amount is stored both as rramt and as
                                // prnbarcodeamt, and quantity is worked back from a price.
                                _Amount = decimal.Parse(code.Substring(BarCodeId.Length + 5, 5)) / iWeightRatioAmt;
                                tmpModel.prnbarcodeamt = _Amount;
                                tmpModel.rramt = _Amount;
                                tmpModel.iscanproductflag = 1;
                                if (tmpModel.rrprice != 0)
                                {
                                    // With DigitalDownPromotePrice set to 1, the divisor is the
                                    // promotion price from the getPromotionPrice delegate when one
                                    // is set and returns a model, otherwise rrprice. Without that
                                    // setting, sellprice is used when ElecPrnActSalePrice is not
                                    // 1, else rrprice. For example, 12.50 over a price of 5 gives
                                    // quantity 2.5; a zero divisor throws.
                                    if (CommBusiness.sysElecParam.DigitalDownPromotePrice == "1")
                                    {
                                        //以特价计算数量
                                        decimal _rrPrice = tmpModel.rrprice;
                                        if (CommBusiness.sysElecParam.getPromotionPrice != null)
                                        {
                                            var _model = CommBusiness.sysElecParam.getPromotionPrice(ProductModel);
                                            if (_model != null)
                                                _rrPrice = _model.promPrice;
                                        }
                                        tmpModel.qty = Math.Round((_Amount / _rrPrice), 6);
                                    }
                                    else if (CommBusiness.sysPrnParam.ElecPrnActSalePrice != "1")
                                    {
                                        //自动计算处数量
                                        tmpModel.qty = Math.Round((_Amount / tmpModel.sellprice), 6);//标签价
                                    }
                                    else
                                    {
                                        tmpModel.qty = Math.Round((_Amount / tmpModel.rrprice), 6);
                                    }
                                }
                                else
                                {
                                    // A product with no rrprice is sold as one unit priced at the
                                    // scanned amount, e.g. quantity 1 at 12.50.
                                    tmpModel.qty = 1;
                                    tmpModel.rrprice = _Amount;
                                }
                                break;
                            case "2":
                                if (code.Length != 18)
                                {
                                    tmpModel = null;
                                    break;
                                }
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 5, 5);
                                string _AmountStr = code.Substring(BarCodeId.Length + 10, 5);
                                tmpModel.iscanproductflag = 1;//强制修改条码上的金额
                                if (ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }
                                // Derives the unit price from the barcode's amount and weight:
                                // weight 01500 with weight precision 2 gives 1.5, and amount 03000
                                // with amount precision 1 gives 30.00, so rrprice is 20. Unlike
                                // layout 1, only prnbarcodeamt is set here, not rramt.
                                _Amount = decimal.Parse(_AmountStr) / iWeightRatioAmt;
                                tmpModel.prnbarcodeamt = _Amount;
                                tmpModel.rrprice = Math.Round((_Amount / tmpModel.qty), 6);//rr_price会影响销售金额
                                // Same size-price matching as in JudgeScanBarCode: the first size
                                // within 1.01 of the derived price wins.
                                if (ProductModel.itemtype == 7)
                                {
                                    List<t_bi_product_size_Model> productsizelist = new List<t_bi_product_size_Model>();
                                    productsizelist = productBusiness.GetProductSizeList(tmpModel.productid);
                                    foreach (t_bi_product_size_Model item in productsizelist)
                                    {
                                        if (Math.Abs(item.sellprice - tmpModel.rrprice) <= 1.01m)
                                        {
                                            tmpModel.productspecprice = item.sellprice;
                                            break;
                                        }
                                    }
                                }
                                break;

                            case "3":
                                if (code.Length != 18)
                                {
                                    tmpModel = null;
                                    break;
                                }
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 5, 5);
                                string _Price1 = code.Substring(BarCodeId.Length + 10, 5);
                                if (ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }
                                // Layout 3 carries the price directly, so rrprice comes from the
                                // barcode and neither amount field is touched.
                                _Price = decimal.Parse(_Price1) / iWeightRatioAmt;
                                tmpModel.rrprice = _Price;
                                break;
                            case "4":
                                if (code.Length != 18)
                                {
                                    tmpModel = null;
                                    break;
                                }
                                string _AmountStr1 = code.Substring(BarCodeId.Length + 5, 5);
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 10, 5);
                                tmpModel.iscanproductflag = 1;//强制修改条码上的金额

                                if (ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }
                                // Layout 4 is layout 2 with the amount field read first and the
                                // weight second.
                                _Amount = decimal.Parse(_AmountStr1) / iWeightRatioAmt;
                                tmpModel.prnbarcodeamt = _Amount;
                                tmpModel.rrprice = Math.Round((_Amount / tmpModel.qty), 6);//rr_price会影响销售金额
                                if (ProductModel.itemtype == 7)
                                {
                                    List<t_bi_product_size_Model> productsizelist = new List<t_bi_product_size_Model>();
                                    productsizelist = productBusiness.GetProductSizeList(tmpModel.productid);
                                    foreach (t_bi_product_size_Model item in productsizelist)
                                    {
                                        if (Math.Abs(item.sellprice - tmpModel.rrprice) <= 1.01m)
                                        {
                                            tmpModel.productspecprice = item.sellprice;
                                            break;
                                        }
                                    }
                                }
                                break;
                            case "5":
                                if (code.Length != 18)
                                {
                                    tmpModel = null;
                                    break;
                                }
                                string _Price2 = code.Substring(BarCodeId.Length + 5, 5);
                                _WeightOrAmt = code.Substring(BarCodeId.Length + 10, 5);
                                if (ProductModel.pricetype == 3)
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatioNums;
                                }
                                else
                                {
                                    tmpModel.qty = decimal.Parse(_WeightOrAmt) / iWeightRatio;
                                }
                                // Layout 5 is layout 3 with the price field first and the weight
                                // second.
                                _Price = decimal.Parse(_Price2) / iWeightRatioAmt;
                                tmpModel.rrprice = _Price;
                                break;
                        }

                        // A layout that rejected the length has already nulled tmpModel; an
                        // unlisted layout leaves the converted line without any barcode values.
                        if (tmpModel != null)
                        {
                            Log4NetService.NotesToFile("扫电子秤商品条码 重量：" + tmpModel.qty.ToString() + "；单价：" + tmpModel.rrprice.ToString() + "；金额：" + tmpModel.rramt.ToString());
                        }

                        return tmpModel;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 获取条码类型
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public EnumBarcode GetCodeType(string Code)
        {
            // The checks run in a fixed order and the first hit wins. Color codes come first
            // because their 13 and 28 prefixes also fit the payment patterns. Payment patterns are
            // skipped for codes that begin with the scale prefix, so an 18-digit scale code
            // starting 28 still reaches the scale branch.
            EnumBarcode result = EnumBarcode.None;
            // Null, empty or whitespace input yields None.
            if (!string.IsNullOrWhiteSpace(Code))
            {
                string BarCodeId = CommBusiness.sysElecParam.DigitalScaleBarCodeId;
                if (isColorCode(Code))
                {
                    //颜色码
                    result = EnumBarcode.ProductCode;
                }
                else if (IsPayBarCode(Code) && (string.IsNullOrEmpty(BarCodeId) || !Code.StartsWith(BarCodeId)))
                {
                    //21位为支付宝码,26位微信码，28位银联二维码合并
                    result = EnumBarcode.PayCode;
                }
                else if (isWXMemberCode(Code))
                {
                    //00开头16位会员码
                    result = EnumBarcode.WXMemberCode;
                }
                else if (ChaoAiPayBusiness.isChaoAiPayCode(Code))
                {
                    result = EnumBarcode.ChaoAIPayCode;
                }
                else if (!string.IsNullOrWhiteSpace(BarCodeId) && Code.StartsWith(BarCodeId))
                {
                    //以验电子秤前缀
                    if (Code.Length == 13 || Code.Length == 18)
                    {//条码结构：5位前缀+ 5位原商品条码  +  5位小数  + 2位校验位[可选]
                        // A prefixed code of length 13 or 18 counts as a scale barcode only if its
                        // five-character key finds a product by barcode, or by size code when
                        // DigitalScaleProSpecElecFlag is 1. Otherwise it is treated as an ordinary
                        // product code, like prefixed codes of any other length.
                        string _ProductCode = Code.Substring(BarCodeId.Length, 5);
                        t_bi_product_Model ProductModel = DBBusiness.ProductBusiness.QueryProductByBarCode(_ProductCode);
                        if (CommBusiness.systemParam.DigitalScaleProSpecElecFlag == "1" && ProductModel == null)
                        {
                            ProductModel = GetElecProductModelBySpec(_ProductCode);
                        }
                        if (ProductModel == null)
                        {
                            result = EnumBarcode.ProductCode;
                        }
                        else
                        {
                            result = EnumBarcode.BarCode;
                        }
                    }
                    else
                    {//非电子秤码，当商品条码对待
                        result = EnumBarcode.ProductCode;
                    }
                }
                else
                {
                    result = EnumBarcode.ProductCode;
                }

            }
            else
            {
                result = EnumBarcode.None;
            }
            return result;
        }

        /// <summary>
        /// 获取基商品
        /// </summary>
        /// <returns></returns>
        public t_bi_product_Model GetProductModel(string Barcode)
        {
            return DBBusiness.ProductBusiness.QueryProductByBarCode(Barcode);
        }

        /// <summary>
        /// 获取称重商品
        /// </summary>
        /// <param name="Barcode"></param>
        /// <returns></returns>
        public t_bi_product_Model GetElecProductModel(string Barcode)
        {
            // Scale-specific lookup used by JudgeElecProduct; GetCodeType uses the ordinary
            // barcode lookup for the same key.
            return DBBusiness.ProductBusiness.QueryElecProductByBarCode(Barcode);
        }

        /// <summary>
        /// 获取称重商品检验商品编码[特殊情况]
        /// </summary>
        /// <param name="Barcode"></param>
        /// <returns></returns>
        public t_bi_product_Model GetElecProductModelBySpec(string Barcode)
        {
            // Fallback lookup by size code, used by JudgeElecProduct and GetCodeType when
            // DigitalScaleProSpecElecFlag is 1.
            return DBBusiness.ProductBusiness.QueryProductBarCodeBySizeCode(Barcode);
        }

        /// <summary>
        /// 微信会员扫码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private bool isWXMemberCode(string code)
        {
            // Exactly 16 characters beginning with 00; the other characters are not checked.
            if (code.Length == 16 && code.StartsWith("00"))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns the product behind a scale barcode, with the scanned quantity placed in
        /// decoption1. It returns null when no prefix is configured, the code lacks the prefix,
        /// JudgeElecProduct rejects the code, or the line has no ProductInfo. JudgeElecProduct's
        /// message is not passed on.
        /// </summary>
        public t_bi_product_Model GetProductModeByElcBarCode(string code)
        {
            t_bi_product_Model productModel = null;
            string BarCodeId = CommBusiness.sysElecParam.DigitalScaleBarCodeId;
            if (!string.IsNullOrEmpty(BarCodeId))
            {
                if (code.StartsWith(BarCodeId))
                {//扫电子秤商品条码
                    DataTable elecProductList = new DataTable();
                    string sRetMsg = "";
                    Models.DBModels.t_sale_detail_Model saledetailModel = JudgeElecProduct(elecProductList, code, out sRetMsg);
                    if (saledetailModel != null && saledetailModel.ProductInfo != null)
                    {
                        //此处要注意：因为电子秤码中的单价会随着每次商品的处理而变化[金额/重量]，在后面的逻辑处理中会带入到DecOption3
                        //在此做拦截处理，根据商品属性（原价/特价）进行还原处理
                        try
                        {
                            // For layouts 3, 4 and 5 with bCalByElecPrice set to 1 and pricetype 2
                            // or 3, the barcode rrprice replaces sellprice when the two differ.
                            // Any exception here is swallowed and the line is kept as parsed.
                            if (CommBusiness.sysElecParam.bCalByElecPrice == "1"
                            && new string[] { "3", "4", "5" }.Contains(CommBusiness.sysElecParam.DigitalScaleBarSelType)
                            && (saledetailModel.pricetype == 2 || saledetailModel.pricetype == 3))
                            {
                                if (saledetailModel.rrprice != saledetailModel.sellprice)
                                {
                                    saledetailModel.sellprice = saledetailModel.rrprice;
                                }
                            }
                        }
                        catch { }
                        productModel = saledetailModel.ProductInfo;
                        // decoption1 is reused to carry the scanned quantity out together with the
                        // product.
                        productModel.decoption1 = saledetailModel.qty;//因品后面要使用，此处取值备用[以修改用途]
                    }
                }
            }
            return productModel;
        }

        /// <summary>
        /// 扫颜色规格编码
        /// </summary>
        public bool isColorCode(string code)
        {
            // Active only when the color-size flag is 1. The prefix test (13 or 28) and the length
            // test (at least 16 characters) run before the database existence check, so most codes
            // never reach the query.
            if (CommBusiness.GetColorSizeFlag() == "1")
            {
                if (code.StartsWith("13") || code.StartsWith("28"))
                {
                    if (code.Length >= 16 && DBBusiness.ProductBusiness.CheckProductColorCodeExists(code))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
