/*
 * Data models for a DouYin coupon. DouYinFavourableModel carries one coupon and its product groups
 * in prolist. Each DouYinProdInfoModel holds its selectable items in detail, and
 * DouYinCertificateModel pairs an order id with certificate strings. The three notifying classes
 * derive from NotificationObject, but only a few setters call RaisePropertyChanged, so only those
 * properties report changes; the rest are plain auto-properties. Two read-only properties,
 * businesstypeName and groupText, turn integer codes into display text.
 */
using System;
using System.Collections.Generic;

namespace Models.DtoModels
{
    [Serializable]
    public class DouYinFavourableModel : NotificationObject
    {

        /// <summary>
        /// Starts at 1, so a new instance reports one use until the setter changes it. The setter
        /// raises a notification on every assignment, even when the value is unchanged.
        /// </summary>
        private int _useQty = 1;
        /// <summary>
        /// 使用数量
        /// </summary>
        public int useQty
        {
            get
            {

                return _useQty;
            }
            set
            {
                _useQty = value;
                this.RaisePropertyChanged("useQty");
            }
        }


        /// <summary>
        /// 编码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        public int dytype { get; set; }
        /// <summary>
        /// 商品售价
        /// </summary>
        public decimal productprice { get; set; }

        /// <summary>
        /// 使用范围
        /// </summary>
        public string usescope { get; set; }

        /// <summary>
        /// 数量限制
        /// </summary>
        public int itemlimit { get; set; }

        /// <summary>
        /// A public field rather than a property, with no initializer, so it stays null until
        /// assigned and never raises a change notification.
        /// </summary>
        public List<DouYinProdInfoModel> prolist;

        public string verify_token { get; set; }

        /// <summary>
        /// 卡券orderlid，商品券为商品订单号
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 卡密
        /// </summary>
        public string[] certificates { get; set; }

        public int onlinepayokflag { get; set; }

        /// <summary>
        /// 手机号或者链接内容
        /// </summary>
        public string inputtext { get; set; }

        /// <summary>
        /// 输入类型
        /// </summary>
        public int inputtype { get; set; }

        /// <summary>
        /// 抖音单数量
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 抖音核销类型
        /// 券类型: 0：三方券 1：系统生成三方券核销 2：系统生成CRM储值核销 3：系统生成CRM课程核销
        /// </summary>
        public int businesstype { get; set; }

        /// <summary>
        /// Maps businesstype to a label: 1 gives the system-generated third-party coupon text, 3
        /// gives the system-generated CRM stored-value text, and 0, 2 or any other value falls back
        /// to the plain third-party coupon text. It is virtual, so a subclass can replace the
        /// mapping.
        /// </summary>
        public virtual string businesstypeName
        {
            get
            {
                if (this.businesstype == 1)
                {
                    return "系统生成三方券核销";
                }
                else if (this.businesstype == 3)
                {
                    return "系统生成CRM储值核销";
                }
                return "三方券";
            }
        }

        public decimal dealprice { get; set; }

        public decimal payamt { get; set; }

        /// <summary>
        /// Plain int with no initializer, so it reads 0 until set.
        /// </summary>
        public int favcardnotpay { get; set; }
        /// <summary>
        /// 刷新表头应付标志：0-可以刷新应付，1-不刷新应付
        /// </summary>
        public int refreshAmountFlag { get; set; }


        /// <summary>
        /// 最大可用数量
        /// </summary>
        public int maxUsableQty { get; set; }
    }


    [Serializable]
    public class DouYinProdInfoModel : NotificationObject
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string itemid { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string itemname { get; set; }

        /// <summary>
        /// 商品组编码
        /// </summary>
        public string productgroupid { get; set; }

        /// <summary>
        /// 商品组别名称
        /// </summary>
        public string productgroupname { get; set; }

        /// <summary>
        /// 商品券商品数量计算方式
        /// 0是从属，商品组必选，具体商品可选
        /// 1是并列，商品组必选，具体商品必选
        /// </summary>
        public int signtype { get; set; }

        
        /// <summary>
        /// Backing field for detail, null until the setter runs. Replacing the whole list notifies,
        /// but adding to or removing from the same list does not pass through the setter and so
        /// raises nothing.
        /// </summary>
        private List<DouYinProdInfoSignDetailModel> _detail;
        /// <summary>
        /// 具体商品编码
        /// </summary>
        public List<DouYinProdInfoSignDetailModel> detail
        {
            get
            {
                return _detail;
            }
            set
            {
                _detail = value;
                this.RaisePropertyChanged("detail");
            }
        }

        public int SaleDetailCount { get; set;}

        /// <summary>
        /// Returns the partial-selection hint only when signtype is 0; 1 or any other value yields
        /// the must-redeem-all text. Nothing notifies for groupText when signtype changes, because
        /// signtype is a plain auto-property.
        /// </summary>
        public virtual string groupText
        {
            get
            {
                if (this.signtype == 0)
                {
                    return "套餐包含商品（可只选择其中一部分）";
                }
                return "此套餐券必须核销套餐全部商品";

            }
        }


    }

    [Serializable]
    public class DouYinProdInfoSignDetailModel : NotificationObject
    {
        public string productgroupid { get; set; }
        /// <summary>
        /// 具体商品ID
        /// </summary>
        public string productid { get; set; }

        public decimal price { get; set; }

        public decimal qty { get; set; }

        /// <summary>
        /// Backing field for IsSelected. Its setter notifies on every assignment, unlike
        /// productgroupid, price and qty, which are plain auto-properties.
        /// </summary>
        private bool _isSelected;

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                this.RaisePropertyChanged("IsSelected");

            }
        }


        public string productname { get; set; }



        /// <summary>
        /// Backing field for SaleFlag, false until set. Like IsSelected, it notifies on every
        /// assignment.
        /// </summary>
        private bool _SaleFlag;

        public bool SaleFlag
        {
            get
            {
                return _SaleFlag;
            }
            set
            {
                _SaleFlag = value;
                this.RaisePropertyChanged("SaleFlag");

            }
        }
    }

    /// <summary>
    /// Not marked Serializable and not derived from NotificationObject. Its certificates list
    /// starts empty, so callers can add to it without a null check, unlike the string array on
    /// DouYinFavourableModel.
    /// </summary>
    public class DouYinCertificateModel
    {
        public string order_id { get; set; }

        /// <summary>
        /// 输入类型
        /// </summary>
        public int inputtype { get; set; }

        /// <summary>
        /// 卡密
        /// </summary>
        public List<string> certificates { get; set; } = new List<string>();


    }


}
