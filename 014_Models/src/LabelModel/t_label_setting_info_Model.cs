using System;
using System.Collections.Generic;

namespace Models.LabelModel
{
    //t_label_setting_info
[Serializable]
    public class t_label_setting_info_Model : NotificationObject
    {
        private int _Id;
public int Id { get { return _Id; } set { _Id = value;RaisePropertyChanged("Id"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _DefaultCopies;
public int DefaultCopies { get { return _DefaultCopies; } set { _DefaultCopies = value;RaisePropertyChanged("DefaultCopies"); } } 

        private int _DefaultPackageId;
public int DefaultPackageId { get { return _DefaultPackageId; } set { _DefaultPackageId = value;RaisePropertyChanged("DefaultPackageId"); } } 

        private int _DefaultBarcodePrintingKey;
public int DefaultBarcodePrintingKey { get { return _DefaultBarcodePrintingKey; } set { _DefaultBarcodePrintingKey = value;RaisePropertyChanged("DefaultBarcodePrintingKey"); } } 

        private int _DefaultPhonePackageId;
public int DefaultPhonePackageId { get { return _DefaultPhonePackageId; } set { _DefaultPhonePackageId = value;RaisePropertyChanged("DefaultPhonePackageId"); } } 

        private int _DefaultWeightPackageId;
public int DefaultWeightPackageId { get { return _DefaultWeightPackageId; } set { _DefaultWeightPackageId = value;RaisePropertyChanged("DefaultWeightPackageId"); } } 

        private int _DefaultGlassPackageId;
public int DefaultGlassPackageId { get { return _DefaultGlassPackageId; } set { _DefaultGlassPackageId = value;RaisePropertyChanged("DefaultGlassPackageId"); } } 

        private int _DefaultBarCodeTipSettings;
public int DefaultBarCodeTipSettings { get { return _DefaultBarCodeTipSettings; } set { _DefaultBarCodeTipSettings = value;RaisePropertyChanged("DefaultBarCodeTipSettings"); } } 

        private int _DefaultImportPrintCount;
public int DefaultImportPrintCount { get { return _DefaultImportPrintCount; } set { _DefaultImportPrintCount = value;RaisePropertyChanged("DefaultImportPrintCount"); } } 

        private int _ProductQueryType;
public int ProductQueryType { get { return _ProductQueryType; } set { _ProductQueryType = value;RaisePropertyChanged("ProductQueryType"); } } 

        private int _QueryBarCodeType;
public int QueryBarCodeType { get { return _QueryBarCodeType; } set { _QueryBarCodeType = value;RaisePropertyChanged("QueryBarCodeType"); } } 

        private int _DefaultBardocePrintType;
public int DefaultBardocePrintType { get { return _DefaultBardocePrintType; } set { _DefaultBardocePrintType = value;RaisePropertyChanged("DefaultBardocePrintType"); } } 

        private int _IsDisplayStockType;
public int IsDisplayStockType { get { return _IsDisplayStockType; } set { _IsDisplayStockType = value;RaisePropertyChanged("IsDisplayStockType"); } } 

        private int _MemberPriceZeroDisplay;
public int MemberPriceZeroDisplay { get { return _MemberPriceZeroDisplay; } set { _MemberPriceZeroDisplay = value;RaisePropertyChanged("MemberPriceZeroDisplay"); } } 

        private int _IsPrinted;
public int IsPrinted { get { return _IsPrinted; } set { _IsPrinted = value;RaisePropertyChanged("IsPrinted"); } } 

        private int _WholesaleSortingCbxId;
public int WholesaleSortingCbxId { get { return _WholesaleSortingCbxId; } set { _WholesaleSortingCbxId = value;RaisePropertyChanged("WholesaleSortingCbxId"); } } 

        private int _StockInSortingCbxId;
public int StockInSortingCbxId { get { return _StockInSortingCbxId; } set { _StockInSortingCbxId = value;RaisePropertyChanged("StockInSortingCbxId"); } } 

        private int _PrintedGoodsInventory;
public int PrintedGoodsInventory { get { return _PrintedGoodsInventory; } set { _PrintedGoodsInventory = value;RaisePropertyChanged("PrintedGoodsInventory"); } } 

        private int _ShopAllotSortingCbxId;
public int ShopAllotSortingCbxId { get { return _ShopAllotSortingCbxId; } set { _ShopAllotSortingCbxId = value;RaisePropertyChanged("ShopAllotSortingCbxId"); } } 

        private int _ShowElecProductUnitType;
public int ShowElecProductUnitType { get { return _ShowElecProductUnitType; } set { _ShowElecProductUnitType = value;RaisePropertyChanged("ShowElecProductUnitType"); } } 

        private int _PrintedYHFJPrnMode;
public int PrintedYHFJPrnMode { get { return _PrintedYHFJPrnMode; } set { _PrintedYHFJPrnMode = value;RaisePropertyChanged("PrintedYHFJPrnMode"); } } 

        private int _PrintedPFFJPrnMode;
public int PrintedPFFJPrnMode { get { return _PrintedPFFJPrnMode; } set { _PrintedPFFJPrnMode = value;RaisePropertyChanged("PrintedPFFJPrnMode"); } } 

        private string _DefaultPrinter;
public string DefaultPrinter { get { return _DefaultPrinter; } set { _DefaultPrinter = value;RaisePropertyChanged("DefaultPrinter"); } } 

        private string _DefaultPackage;
public string DefaultPackage { get { return _DefaultPackage; } set { _DefaultPackage = value;RaisePropertyChanged("DefaultPackage"); } } 

        private string _DefaultBarcodePrintingName;
public string DefaultBarcodePrintingName { get { return _DefaultBarcodePrintingName; } set { _DefaultBarcodePrintingName = value;RaisePropertyChanged("DefaultBarcodePrintingName"); } } 

        private string _DefaultPhoneStyle;
public string DefaultPhoneStyle { get { return _DefaultPhoneStyle; } set { _DefaultPhoneStyle = value;RaisePropertyChanged("DefaultPhoneStyle"); } } 

        private string _DefaultPhonePrinter;
public string DefaultPhonePrinter { get { return _DefaultPhonePrinter; } set { _DefaultPhonePrinter = value;RaisePropertyChanged("DefaultPhonePrinter"); } } 

        private string _DefaultWeightStyle;
public string DefaultWeightStyle { get { return _DefaultWeightStyle; } set { _DefaultWeightStyle = value;RaisePropertyChanged("DefaultWeightStyle"); } } 

        private string _DefaultWeightPrinter;
public string DefaultWeightPrinter { get { return _DefaultWeightPrinter; } set { _DefaultWeightPrinter = value;RaisePropertyChanged("DefaultWeightPrinter"); } } 

        private string _DefaultGlassStyle;
public string DefaultGlassStyle { get { return _DefaultGlassStyle; } set { _DefaultGlassStyle = value;RaisePropertyChanged("DefaultGlassStyle"); } } 

        private string _DefaultGlassPrinter;
public string DefaultGlassPrinter { get { return _DefaultGlassPrinter; } set { _DefaultGlassPrinter = value;RaisePropertyChanged("DefaultGlassPrinter"); } } 

}
}
