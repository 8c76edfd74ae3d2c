/*
 * Holds two integer request values, mode and nodeTimestamp, each stored unchanged in its backing
 * field.
 */
namespace Models.DtoModels.SanQingNiaoAIDto
{
    public class LearnDataExportApplyDto
    {
        private int _mode;
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        private int _nodeTimestamp;
        public int nodeTimestamp
        {
            get { return _nodeTimestamp; }
            set { _nodeTimestamp = value; }
        }
    }
}
