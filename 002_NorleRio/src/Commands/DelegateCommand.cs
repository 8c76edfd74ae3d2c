using System;

namespace NorleRio.Commands
{
    /// <summary>
    /// 命令：沿用 Models.Commands.DelegateCommand
    /// </summary>
    [Serializable]
    public class DelegateCommand : Models.Commands.DelegateCommand
    {
        public DelegateCommand()
        {
        }

        public DelegateCommand(Action<object> _ExecuteAction) : base(_ExecuteAction)
        {
        }
    }
}
