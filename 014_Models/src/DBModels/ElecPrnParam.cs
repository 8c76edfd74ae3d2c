/*
 * Holds electronic-scale label-printing settings as a bindable object: file and template names,
 * printer port, print mode codes, an amount coefficient and a copy count. Each setter stores the
 * string and calls RaisePropertyChanged with the literal property name. All values, numeric ones
 * included, are kept as text.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 电子秤打印配置参数
    /// </summary>
    [Serializable]
    public class ElecPrnParam : NotificationObject
    {
        /// <summary>
        /// 文件名（仅名称）
        /// </summary>
        public string PrnName { get { return _PrnName; } set { _PrnName = value; RaisePropertyChanged("PrnName"); } }
        private string _PrnName = "";
        /// <summary>
        /// 打印机端口
        /// </summary>
        public string PrnPort { get { return _PrnPort; } set { _PrnPort = value; RaisePropertyChanged("PrnPort"); } }
        /// <summary>
        /// Default "LPT1" names the first parallel printer port; any other port name is stored
        /// unchanged.
        /// </summary>
        private string _PrnPort = "LPT1";
        /// <summary>
        /// 打印机条码标签模板报表名称Z:\有的话)
        /// </summary>
        public string PrnLabelRepName { get { return _PrnLabelRepName; } set { _PrnLabelRepName = value; RaisePropertyChanged("PrnLabelRepName"); } }
        private string _PrnLabelRepName = "";
        /// <summary>
        /// (0不启用，1，秤无条码也启用，2不启用则空格，3在不启用情况前两项也启用else掌柜)
        /// </summary>
        public string AutoLoginElecPrnExe { get { return _AutoLoginElecPrnExe; } set { _AutoLoginElecPrnExe = value; RaisePropertyChanged("AutoLoginElecPrnExe"); } }
        private string _AutoLoginElecPrnExe = "";
        /// <summary>
        /// 称重条码标签模板ID(电子秤程序按此规则使用打印样式0启用后台商品打印机配置1自动启用样式1其他指定样式)
        /// </summary>
        public string PrnWeightLabelModeID { get { return _PrnWeightLabelModeID; } set { _PrnWeightLabelModeID = value; RaisePropertyChanged("PrnWeightLabelModeID"); } }
        private string _PrnWeightLabelModeID = "";
        /// <summary>
        /// 电子秤金额系数
        /// </summary>
        public string ElecAmountHandle { get { return _ElecAmountHandle; } set { _ElecAmountHandle = value; RaisePropertyChanged("ElecAmountHandle"); } }
        /// <summary>
        /// The amount coefficient and the copy count below are strings, so callers must parse them
        /// before using them as numbers.
        /// </summary>
        private string _ElecAmountHandle = "";
        /// <summary>
        /// 电子标签打印份数
        /// </summary>
        public string LabelPrintNums { get { return _LabelPrintNums; } set { _LabelPrintNums = value; RaisePropertyChanged("LabelPrintNums"); } }
        private string _LabelPrintNums = "";
    }
}
