/*
 * Holds one record of values as plain get/set properties over private fields, with no validation,
 * conversion or change notification. Numbers are held as int and the two time values as string, so
 * any text is accepted and nothing parses or checks its format. Unset string members read as null
 * and unset int members as 0.
 */
namespace Models.ConsumptionMachine
{
    public class PerInfo
    {
        private string _perCode;
        /// <summary>
        /// Held as int, so values outside the Int32 range cannot be stored.
        /// </summary>
        private int _cardId;
        private int _accNum;
        private string _accName;
        private string _dealerName;
        private int _monDeal;
        private int _monDealCur;
        private int _concessionsMon;
        private int _consumeMgFee;
        /// <summary>
        /// Stored exactly as given; callers must agree on a text format to compare or sort these
        /// values.
        /// </summary>
        private string _dealTime;
        private string _recTime;
        private int _recFlag;
        public string sPerCode
        {
            get
            {
                return _perCode;
            }
            set
            {
                _perCode = value;
            }
        }
        public int nCardID
        {
            get
            {
                return _cardId;
            }
            set
            {
                _cardId = value;
            }
        }
        public int nAccNum
        {
            get
            {
                return _accNum;
            }
            set
            {
                _accNum = value;
            }
        }
        public string sAccName
        {
            get
            {
                return _accName;
            }
            set
            {
                _accName = value;
            }
        }
        public string sDealerName
        {
            get
            {
                return _dealerName;
            }
            set
            {
                _dealerName = value;
            }
        }
        public int nMonDeal
        {
            get
            {
                return _monDeal;
            }
            set
            {
                _monDeal = value;
            }
        }
        public int nMonDealCur
        {
            get
            {
                return _monDealCur;
            }
            set
            {
                _monDealCur = value;
            }
        }
        public int nConcessionsMon
        {
            get
            {
                return _concessionsMon;
            }
            set
            {
                _concessionsMon = value;
            }
        }
        public int nConsumeMgFee
        {
            get
            {
                return _consumeMgFee;
            }
            set
            {
                _consumeMgFee = value;
            }
        }
        public string sDealTime
        {
            get
            {
                return _dealTime;
            }
            set
            {
                _dealTime = value;
            }
        }
        /// <summary>
        /// The property's casing differs from the field's; bindings or serializers keyed on
        /// property names see sRectime.
        /// </summary>
        public string sRectime
        {
            get
            {
                return _recTime;
            }
            set
            {
                _recTime = value;
            }
        }
        /// <summary>
        /// Any int is accepted; no set of allowed values is enforced here.
        /// </summary>
        public int nRecflag
        {
            get
            {
                return _recFlag;
            }
            set
            {
                _recFlag = value;
            }
        }
    }
}
