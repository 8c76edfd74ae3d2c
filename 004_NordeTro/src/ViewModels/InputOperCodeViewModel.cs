using System;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;
using NordeTro.Commands;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 输入授权码 / 单号 / 商品编码 / 数量
    /// </summary>
    public class InputOperCodeViewModel : BaseViewModel
    {
        private string m_InputCode = "";
        private string m_TitleText = "";
        private EnumInputType inputType;

        /// <summary>
        /// 按输入类型返回的结果：重打为销售单，商品编码为编码（授权码时为 null），数量为 decimal
        /// </summary>
        public object retObject;

        public string InputCode
        {
            get { return m_InputCode; }
            set
            {
                m_InputCode = value;
                RaisePropertyChanged("InputCode");
            }
        }

        public string TitleText
        {
            get { return m_TitleText; }
            set
            {
                m_TitleText = value;
                RaisePropertyChanged("TitleText");
            }
        }

        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }

        public InputOperCodeViewModel(Action closeAction, Action OkcloseAction, EnumInputType type)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            inputType = type;
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            switch (type)
            {
                case EnumInputType.AuthorCode:
                    TitleText = "请刷授权码";
                    break;
                case EnumInputType.SetAuthorCode:
                    TitleText = "请设置自助授权码";
                    break;
                case EnumInputType.RePrintReceipt:
                    TitleText = "请输入小票单号";
                    break;
                case EnumInputType.ProductCode:
                    TitleText = "请输入商品条码";
                    break;
                case EnumInputType.ChangeQty:
                    TitleText = "请输入数量";
                    break;
            }
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }

        private void okCommand(object obj)
        {
            string code = (InputCode ?? "").Trim();
            if (string.IsNullOrWhiteSpace(code))
            {
                return;
            }
            retObject = null;
            switch (inputType)
            {
                case EnumInputType.AuthorCode:
                    if (sysUserBusiness.GetSysUserModelByRFID(code) == null)
                    {
                        CMessageBox.Show("授权码无效", 0);
                        InputCode = "";
                        return;
                    }
                    break;
                case EnumInputType.SetAuthorCode:
                    BusunessResult result = sysUserBusiness.UpdateRFID(CommBusiness.GetLoginUserId(), code);
                    if (!result.Success)
                    {
                        CMessageBox.Show(result.Message, 0);
                        return;
                    }
                    break;
                case EnumInputType.RePrintReceipt:
                    t_sale_master_Model master = masterDB.GetSaleMasterByBillNo(code);
                    if (master == null)
                    {
                        CMessageBox.Show("未找到单据：" + code, 0);
                        return;
                    }
                    retObject = master;
                    break;
                case EnumInputType.ProductCode:
                    //刷的是授权码时打开操作菜单（retObject 为 null）
                    if (sysUserBusiness.GetSysUserModelByRFID(code) == null)
                    {
                        retObject = code;
                    }
                    break;
                case EnumInputType.ChangeQty:
                    decimal qty;
                    if (!decimal.TryParse(code, out qty) || qty <= 0)
                    {
                        CMessageBox.Show(Constants.NumsMustBeLargeThanZero, 0);
                        return;
                    }
                    retObject = qty;
                    break;
            }
            Log4NetService.NotesToFile("输入确认:" + inputType.ToString());
            BaseOkClose();
        }
    }
}
