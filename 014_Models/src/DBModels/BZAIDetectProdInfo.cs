/*
 * Holds one product's code and name as plain strings with no change notification; both stay null
 * until assigned.
 */
namespace Models.DBModels
{
    public class BZAIDetectProdInfo
    {
        string _code;
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
