namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 共通定数クラス
    /// </summary>
    public class CCommon
    {
        /// <summary>UPLOAD</summary>
        public const int DF_ACTION_UPLOAD = 2;
        /// <summary>DOWNLOAD</summary>
        public const int DF_ACTION_DOWNLOAD = 3;
        /// <summary>DELETE</summary>
        public const int DF_ACTION_DELETE = 4;
        /// <summary>DELETEALL</summary>
        public const int DF_ACTION_DELETEALL = 5;
        /// <summary>PLU Version Type1</summary>
        public const int DF_DATA_VERSION_TYPE1 = 61;
        /// <summary>PLU Version Type2</summary> 
        public const int DF_DATA_VERSION_TYPE2 = 62;
        /// <summary>PLU V02</summary>
        public const int DF_DATA_PLU_V02 = 9;
        /// <summary>KEY-standard-PLU</summary>
        public const int DF_DATA_KEY_STANDARD_PLU = 77;
        /// <summary>KEY-standard-function</summary>
        public const int DF_DATA_KEY_STANDARD_FUNCTION = 78;
        /// <summary>KEY-Pol-PLU</summary>
        public const int DF_DATA_KEY_POLE_PLU = 79;
        /// <summary>KEY-Pol-function</summary>
        public const int DF_DATA_KEY_POLE_FUNCTION = 80;
        /// <summary>KEY-hanging-PLU</summary>
        public const int DF_DATA_KEY_HANGING_PLU = 81;
        /// <summary>KEY-hanging-function</summary>
        public const int DF_DATA_KEY_HANGING_FUNCTION = 82;
        /// <summary>KEY-double-PLU</summary>
        public const int DF_DATA_KEY_DOUBLE_PLU = 171;
        /// <summary>KEY-double-function</summary>
        public const int DF_DATA_KEY_DOUBLE_FUNCTION = 172;
        /// <summary>Scroll message V03 </summary> 
        public const int DF_DATA_SCROLLMSG_V03 = 203;
        /// <summary>SALE MESSAGE</summary> 
        public const int DF_DATA_SALEMSG = 15;
        /// <summary>STORE NAME</summary>
        public const int DF_DATA_STORE = 26;
        /// <summary>SECURITY SETTING</summary>
        public const int DF_DATA_SECURITY = 29;
        /// <summary>DISCOUNT V02</summary>
        public const int DF_DATA_DISC_V02 = 216;
        /// <summary>NUTRITIONAL_FACTS_V02</summary>
        public const int DF_DATA_NUTRIFACT_V02 = 201;
        /// <summary>REPORT PLU</summary> 
        public const int DF_DATA_REPORT_PLU = 45;
        /// <summary>SCALE TEMPORY REPORT</summary>
        public const int DF_DATA_REPORT_SCALE_V02 = 215;
        /// <summary>CLERK TEMPORY REPORT</summary>
        public const int DF_DATA_REPORT_CLERK_V02 = 211;
        /// <summary>DEPARTMENT TEMPORY REPORT</summary>
        public const int DF_DATA_REPORT_DEPT_V02 = 212;
        /// <summary>GROUP TEMPORY REPORT</summary>
        public const int DF_DATA_REPORT_GROUP_V02 = 213;
        /// <summary>HOURLY TEMPORY REPORT</summary>
        public const int DF_DATA_REPORT_HOURLY_V02 = 214;
        /// <summary>TAX_VOID_REPORT</summary>
        public const int DF_DATA_REPORT_TAX = 49;
        /// <summary>REPORT REPORT</summary>
        public const int DF_DATA_REPORT = 30;
        /// <summary>CONNECT CONNECT</summary>
        public const int DF_STATE_CONNECT = 1;
        /// <summary>CONNECT FAIL</summary>
        public const int DF_STATE_CONNECT_FAIL = 52;
        /// <summary>CONNECT RETRY OVER</summary>
        public const int DF_STATE_RETRYOVER = 53;
        /// <summary>DATA SEND FAIL</summary>
        public const int DF_STATE_SENDFAIL = 60;
        /// <summary>RECEIVE TIME OVER</summary>
        public const int DF_STATE_RECEIVETIMEOVER = 55;
        /// <summary>DATA END</summary>
        public const int DF_ERROR_ENDOFDATA = 99;
        /// <summary>DELETEING OR DELETE FAIL</summary> 
        public const int DF_ERROR_DELETEING = 16;
        /// <summary>成功接收数据</summary>
        public const int DF_RECV_SUCCESS = 1;
        /// <summary>失败接收数据</summary>
        public const int DF_RECV_FAIL = 2;
        /// <summary>电子秤型号</summary>
        public const int DF_SCALE_CL5000 = 5000;
        /// <summary>
        /// Model codes are compared against values reported by the scale, so these numbers must not
        /// be renumbered.
        /// </summary>
        public const int DF_SCALE_CL5000JR = 5010;
        public const int DF_SCALE_CL5500 = 5500;
        public const int DF_SCALE_CL5200 = 5200;
        /// <summary>Speed Func</summary> 
        public const int DF_KEY_FUNCTION_SPEEDKEY = 0xFFFF;

        /// <summary>PLU KEY SELECT MODE</summary> 
        public const int DF_KEY_STEP_PLU = 1;
        /// <summary>FUNCTION KEY SELECT MODE</summary>
        public const int DF_KEY_STEP_FUNCTION = 2;
    }

    /// <summary>
    /// 戻り値
    /// </summary>
    public class CReturn
    {
        /// <summary>取得無し</summary>
        public const int NOTHING = 0;

        /// <summary>成功結果</summary>
        public const int SUCCESS = 1;
    }

    /// <summary>
    /// 國家別
    /// </summary>
    public class CCountry
    {
        /// <summary>大韓民國</summary>
        public const int DF_SCALE_COUNTRY_KOREA = 1;
        /// <summary>美國</summary>
        public const int DF_SCALE_COUNTRY_USA = 2;
        /// <summary>歐盟</summary>
        public const int DF_SCALE_COUNTRY_EUR = 3;
        /// <summary>俄羅斯</summary>
        public const int DF_SCALE_COUNTRY_RUSSIA = 5;

        /// <summary>國家──"UN"</summary>
        public const string DF_COUNTRY_STRING_UN = "UN";
        /// <summary>國家──"KOREA"</summary>
        public const string DF_COUNTRY_STRING_KOREA = "KOREA";
        /// <summary>國家──"CHINA"</summary>
        public const string DF_COUNTRY_STRING_CHINA = "CHINA";
    }

    /// <summary>
    /// Holds one key's normal and shifted bindings, both as function codes and as PLU numbers.
    /// </summary>
    public class CKeyData
    {
        public int nFunctionNormal;
        public int nFunctionShift;
        public int nPluNoNormal;
        public int nPluNoShift;
    }

}
