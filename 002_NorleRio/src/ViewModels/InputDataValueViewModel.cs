using System;
using NorleRio.Commands;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 输入数值窗口（商户号等）：输入、校验通过后确定关闭
    /// </summary>
    public class InputDataValueViewModel : BaseViewModel
    {
        private string m_CurrShowValue = "";
        /// <summary>
        /// 当前输入值
        /// </summary>
        public string CurrShowValue
        {
            get { return m_CurrShowValue; }
            set
            {
                m_CurrShowValue = value;
                RaisePropertyChanged("CurrShowValue");
            }
        }

        private string m_InputTitle = "";
        /// <summary>
        /// 输入项名称
        /// </summary>
        public string InputTitle
        {
            get { return m_InputTitle; }
            set
            {
                m_InputTitle = value;
                RaisePropertyChanged("InputTitle");
            }
        }

        private DelegateInputDataValueCheck checkValue;

        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        /// <summary>
        /// inputType 3 为商户号；check 返回负数时不关闭
        /// </summary>
        public InputDataValueViewModel(Action closeAction, Action OkcloseAction, int inputType, DelegateInputDataValueCheck check)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            checkValue = check;
            InputTitle = inputType == 3 ? "请输入商户号" : "请输入";
            OKCommand = new DelegateCommand(okCommand);
            CloseCommand = new DelegateCommand(o => BaseClose());
        }

        private void okCommand(object obj)
        {
            CurrShowValue = (CurrShowValue ?? "").Trim();
            if (checkValue != null && checkValue(CurrShowValue) < 0)
            {
                return;
            }
            BaseOkClose();
        }
    }
}
