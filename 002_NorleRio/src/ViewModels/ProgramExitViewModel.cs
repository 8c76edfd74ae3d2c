/*
 * The exit dialog's view model offers three outcomes. "Return" logs and closes the dialog through
 * BaseClose. "Relogin" clears the remembered login input code and scale password, writes "0" for
 * the auto-login parameter and then restarts the program. "Quit" logs and exits the program. The
 * close callbacks are kept in inherited fields.
 */
using NorleRio.Commands;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 系统退出
    /// </summary>
    public class ProgramExitViewModel : BaseViewModel
    {
        /// <summary>
        /// 关闭
        /// </summary>
        public DelegateCommand CloseCommand { get; set; }
        /// <summary>
        /// 重新登入
        /// </summary>
        public DelegateCommand ReloginCommand { get; set; }

        /// <summary>
        /// 退出前台
        /// </summary>
        public DelegateCommand QuitCommand { get; set; }

        public ProgramExitViewModel(Action close, Action okclose)
        {
            CloseCommand = new DelegateCommand(Closecommand);
            ReloginCommand = new DelegateCommand(reloginCommand);
            QuitCommand = new DelegateCommand(quitCommand);
            _closeAction = close;
            _OkcloseAction = okclose;
        }

        /// <summary>
        /// 功能：关闭
        /// </summary>
        /// <param name="obj"></param>
        public void Closecommand(Object obj)
        {
            // Logged before closing, so the choice is recorded even though nothing else changes.
            Log4NetService.NotesToFile("退出 - 返回");
            BaseClose();
        }

        /// <summary>
        /// 重新登入
        /// </summary>
        /// <param name="obj"></param>
        private void reloginCommand(Object obj)
        {
            List<t_bi_parameter_Model> paramList = new List<t_bi_parameter_Model>();

            // The three parameter rows are written in a single UpdateParameter call, with sid and
            // spid 0 and empty values for the stored input code and scale password.
            paramList.Add(new t_bi_parameter_Model { sid = 0, spid = 0, code = Constants.LAST_LOGIN_INPUTCODE, value = "", type = "" });
            paramList.Add(new t_bi_parameter_Model { sid = 0, spid = 0, code = Constants.LAST_LOGIN_SCALE_PWD, value = "", type = "" });
            // Writing "0" for auto-login together with the cleared credentials means the restart
            // comes up without the previous user's input code and scale password.
            paramList.Add(new t_bi_parameter_Model { sid = 0, spid = 0, code = Constants.SCALE_AUTO_LOGIN, value = "0", type = "" });
            DBBusiness.ParamBusiness.UpdateParameter(paramList);
            // The restart happens only after the parameter update call returns, so the new process
            // reads the cleared values.
            Program.ReStart();
        }
        /// <summary>
        /// 退出系统
        /// </summary>
        public void quitCommand(Object obj)
        {
            // The log line is written before Program.Exit, since nothing after that call is
            // certain to run.
            Log4NetService.NotesToFile("退出 - 退出系统");
            Program.Exit();
        }
    }
}
