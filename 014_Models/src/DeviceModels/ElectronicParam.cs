/*
 * Holds a large set of settings, every one typed as string, as properties that notify listeners
 * when they change, and is marked for runtime serialization. Each backing field gets its starting
 * value from S1QVT3O1N3g or an empty string when the object is built. Each setter stores the new
 * value and then passes a name to RaisePropertyChanged, which is inherited from
 * NotificationObject. The only rule linking properties is in the DigitalScaleName setter: it
 * checks the new name for four substrings and assigns DigitalScaleUnitVisible to match. A public
 * delegate field lets outside code supply a lookup that turns a t_bi_product_Model into an
 * ElecDonwPromitonPriceModel.
 */
using System;
using Models.DBModels;

namespace Models.DeviceModels
{
    /// <summary>
    /// The attribute lets the runtime serializer copy every instance field, including the private
    /// backing fields and the public getPromotionPrice delegate field. Binary serialization also
    /// requires each base type in the hierarchy to be marked serializable, so NotificationObject
    /// must be marked too.
    /// </summary>
    [Serializable]
    public class ElectronicParam : NotificationObject
    {
        /// <summary>
        /// Field initializers run at construction, in declaration order, before any constructor
        /// body, and they bypass the setters. Starting values therefore raise no change
        /// notification, and no derivation runs for them. Each initializer calls S1QVT3O1N3g once
        /// per new instance with an integer expression that is folded at compile time.
        /// </summary>
        private string _elecName = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782 ^ 1990329814);
        private string _elecPort = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1264852962 ^ 1264849834);
        private string _elecBaud = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827 ^ 1573018951);
        private string _weightUnit = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2112203083 ^ 2112224233);
        private string _weightAuto = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904212535);
        private string _weightAutoIntev = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087956998);
        private string _weightAdd = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1632671202 >> 6 ^ -25513528);
        private string _elecInitDLL = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1490993700 >> 2 ^ -372751593);
        private string _elecGetWeightCom = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553290841);
        private string _elecBusinessGetWeightCom = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1011206700 ^ 1011205708);
        private string _elecComLog = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(419413421 - -2130015187) ^ -1745535520);
        private string _getComWeightMode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142276022);
        private string _autoWeightTip = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2094029201 << 5 ^ -1710539200);
        private string _portType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502822857);
        private string _elecIP = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(956685689 ^ 956682717);
        /// <summary>
        /// These three fields start as empty strings rather than as values from S1QVT3O1N3g, so
        /// their getters return a non-null string before any assignment.
        /// </summary>
        private string _elecGetCmd = "";
        private string _elecStartFlag = "";
        private string _elecEndFlag = "";
        /// <summary>
        /// This starting value does not go through the DigitalScaleName setter, so it never drives
        /// DigitalScaleUnitVisible. That flag keeps its own initializer until DigitalScaleName is
        /// assigned.
        /// </summary>
        private string _digitalScaleName = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997859326);
        private string _digitalScaleBarCodeShow = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660720158);
        private string _elecDownLoadSort = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1264852962 ^ 1264849794);
        private string _queryElecAdd = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1127307468 - 1428604112) ^ -301293668);
        private string _queryElecSingle = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553602995 ^ 553599955);
        private string _digitalScaleUnit = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(602723069 ^ 602701919);
        /// <summary>
        /// Set independently of _digitalScaleName at construction. The two are only brought into
        /// line when the DigitalScaleName setter runs, so a fresh instance shows whatever this
        /// initializer produced.
        /// </summary>
        private string _digitalScaleUnitVisible = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1565950833 ^ 1565953809);
        private string _digitalScaleBarCodeCheck = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660709020);
        private string _digitalScaleBarCodeFormat = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(930234079 - -1974827437) ^ -1389893056);
        private string _digitalScaleBarCodeType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422010888);
        /// <summary>
        /// Starts empty like the command fields above, unlike the neighbouring barcode settings,
        /// which take their values from S1QVT3O1N3g.
        /// </summary>
        private string _digitalScaleBarCodeExportFormat = "";
        private string _digitalScaleBarCodeRetention = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333 ^ -1893513638 ^ -1031222109);
        private string _digitalDownPromotePrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-1963179369)) ^ 1963176201);
        private string _digitalScaleDefaultExport = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1169000659 << 4 ^ -1524162528);
        private string _digitalScalePLUType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(314927963 ^ -1095058349 ^ -1400909516);
        private string _digitalDiaoBaoScaleType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1640900522 - 1425271577) ^ 215628461);
        private string _digitalDiaoBaoPortType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1838622490 - 243985886) ^ -2082621434);
        private string _digitalDiaoBaoSamePLU = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200952608);
        private string _digitalScaleBarSelType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1013327625 ^ -1013326133);
        private string _digitalScaleBarCodeId = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2051631494 ^ -2051624950);
        private string _digitalScaleAmountPrecision = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(419413421 - -2130015187) ^ -1745537092);
        /// <summary>
        /// The price precision starts empty, while the amount, count and weight precision fields
        /// beside it are initialized through S1QVT3O1N3g.
        /// </summary>
        private string _digitalScalePricePrecision = "";
        private string _digitalScaleNumsPrecision = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951543030);
        /// <summary>
        /// Uses the same argument expression as the initializers of _digitalDiaoBaoScaleType and
        /// _writeDownLoadLog.
        /// </summary>
        private string _digitalScaleWeightPrecision = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1640900522 - 1425271577) ^ 215628461);
        private string _getWeightStabilizeMode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(745126308 ^ 745127832);
        private string _decTareWeightMode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630434740);
        private string _autoStartDownLoad = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142276022);
        /// <summary>
        /// Starts empty, so ZMWinTitle reads as an empty string until something assigns it.
        /// </summary>
        private string _zmWinTitle = "";
        private string _exportPathFreeSet = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782 ^ 1990329854);
        private string _isStartingUp = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(602723069 ^ 602726045);
        private string _startCheckBit = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-161309415 ^ -161312391);
        private string _pluCodeNotLimit5 = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2531929 ^ -2532453);
        private string _notCalAmt = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22076860);
        private string _elecCovertUnit = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2112203083 ^ 2112202027);
        private string _autoCloseTip = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623807804);
        private string _calByElecPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803388096);
        private string _minToNotify = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422005424);
        private string _writeDownLoadLog = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1640900522 - 1425271577) ^ 215628461);
        private string _autoMakePLU = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(411730366 ^ 411731842);
        private string _startSpecDownFlag = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1230823240 ^ 1230820136);
        private string _digitalScaleDownLoadType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1011206700 ^ 1011205708);
        private string _notModiQty = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859181766);

        /// <summary>
        /// Every simple property in this class follows the pattern shown here. The getter returns
        /// the backing field. The setter writes the field first and then notifies, so handlers that
        /// read the property during the notification see the new value. No equality check is made,
        /// so assigning the same value again still notifies, and no validation is done, so null or
        /// any text is stored as given.
        /// </summary>
        public string ElecName
        {
            get { return _elecName; }
            // The name handed to RaisePropertyChanged is computed by calling S1QVT3O1N3g on every
            // assignment. Each setter passes a different argument expression.
            set { _elecName = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980580344)); }
        }

        public string ElecPort
        {
            get { return _elecPort; }
            set { _elecPort = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(111935084 ^ 111917018)); }
        }

        public string ElecBaud
        {
            get { return _elecBaud; }
            set { _elecBaud = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -421990150)); }
        }

        public string WeightUnit
        {
            get { return _weightUnit; }
            set { _weightUnit = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-18739990 ^ -18725580)); }
        }

        public string WeightAuto
        {
            get { return _weightAuto; }
            // Although the value reads like a switch, it is stored and returned as plain text.
            // Nothing here converts or checks it.
            set { _weightAuto = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1193204012 ^ -1193185502)); }
        }

        public string WeightAutoIntev
        {
            get { return _weightAutoIntev; }
            // Holds an interval as text. Nothing in this class parses it or checks its range.
            set { _weightAutoIntev = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-161309415 ^ -161294569)); }
        }

        public string WeightAdd
        {
            get { return _weightAdd; }
            set { _weightAdd = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1210360525 ^ -1210378493)); }
        }
        
        public string ElecInitDLL
        {
            get { return _elecInitDLL; }
            set { _elecInitDLL = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1834666449 ^ -1834648471)); }
        }

        public string ElecGetWeightCom
        {
            get { return _elecGetWeightCom; }
            set { _elecGetWeightCom = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980579382)); }
        }

        public string ElecBusinessGetWeightCom
        {
            get { return _elecBusinessGetWeightCom; }
            set { _elecBusinessGetWeightCom = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(956685689 ^ 956667901)); }
        }

        public string ElecComLog
        {
            get { return _elecComLog; }
            set { _elecComLog = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904275892)); }
        }

        public string GetComWeightMode
        {
            get { return _getComWeightMode; }
            set { _getComWeightMode = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165081283)); }
        }

        /// <summary>
        /// 称重自动判重提示框
        /// </summary>
        public virtual string AutoWeightTip
        {
            // Because this property is virtual, a derived class can override the getter or the
            // setter. An override that does not call this setter stores nothing in _autoWeightTip
            // and raises no notification.
            get { return _autoWeightTip; }
            set { _autoWeightTip = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(840494594 << 2 ^ -932973828)); }
        }

        public string PortType
        {
            get { return _portType; }
            set { _portType = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-529367334 ^ -529386040)); }
        }

        public string ElecIP
        {
            get { return _elecIP; }
            set { _elecIP = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829596211)); }
        }

        public string ElecGetCmd
        {
            get { return _elecGetCmd; }
            // ElecGetCmd, ElecStartFlag and ElecEndFlag are the only plain properties in this
            // group whose fields begin as empty strings, so code that reads them before any
            // assignment gets empty text.
            set { _elecGetCmd = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975821884)); }
        }

        public string ElecStartFlag
        {
            get { return _elecStartFlag; }
            set { _elecStartFlag = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(678184568 << 1 ^ 1356384190)); }
        }

        public string ElecEndFlag
        {
            get { return _elecEndFlag; }
            set { _elecEndFlag = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(911377298 - 347010521) ^ 564381397)); }
        }

        /// <summary>
		/// 电子测试秤型号
		/// </summary>
        public string DigitalScaleName
        {
            get { return _digitalScaleName; }
            // The order of steps matters: the field is stored and its own notification is raised
            // before the derived visibility flag is recomputed. Listeners therefore hear about the
            // name first and the visibility second.
            set
            {
                // The value must not be null: the Contains calls on the next line run against the
                // stored field and would throw NullReferenceException. The field keeps the null
                // and the name notification has already fired by then.
                _digitalScaleName = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1941388382 ^ -499232246 ^ -1853282862));
                // The four Contains checks are ordinal and case-sensitive, and the || chain stops
                // at the first hit. For example, if the new name holds only the second substring,
                // the first check returns false, the second returns true, the last two never run,
                // and control reaches the true branch.
                if (_digitalScaleName.Contains(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508802094)) || _digitalScaleName.Contains(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1580800966 ^ -1580814456)) || _digitalScaleName.Contains(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853557433)) || _digitalScaleName.Contains(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1106834681 ^ 1106820925)))
                {
                    // The flag is assigned through the property rather than the field, so
                    // DigitalScaleUnitVisible raises its own notification. One assignment to
                    // DigitalScaleName thus yields two notifications. The argument expression
                    // matches the one used for _elecGetWeightCom.
                    DigitalScaleUnitVisible = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553290841);
                }
                else
                {
                    // This branch runs whenever none of the four substrings appears. It also runs
                    // when the same name is assigned again, since the setter never compares
                    // against the old value, so both notifications fire every time.
                    DigitalScaleUnitVisible = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-786849655 ^ -786846487);
                }
            }
        }

        public string DigitalScaleBarCodeShow
        {
            get { return _digitalScaleBarCodeShow; }
            set { _digitalScaleBarCodeShow = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1168886015 ^ 1168868147)); }
        }

        /// <summary>
        /// 数据下发排序
        /// </summary>
        public string ElecDownLoadSort
        {
            get { return _elecDownLoadSort; }
            set
            {
                // This setter is spread over two statements, but it stores and notifies in the
                // same order as the one-line setters.
                _elecDownLoadSort = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1099666852)) ^ -1099685470));
            }
        }

        /// <summary>
        /// 总数同步
        /// </summary>
        public string bQueryElecAdd
        {
            // The public name bQueryElecAdd differs from its backing field _queryElecAdd.
            // Searching for one will not find the other.
            get { return _queryElecAdd; }
            set { _queryElecAdd = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553602995 ^ 553583505)); }
        }

        /// <summary>
        /// 逐笔同步
        /// </summary>
        public string bQueryElecSingle
        {
            // As with bQueryElecAdd, the property is prefixed with b while the field,
            // _queryElecSingle, is not.
            get { return _queryElecSingle; }
            set { _queryElecSingle = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-595104084 ^ -595123476)); }
        }

        /// <summary>
        /// 称重单位
        /// </summary>
        public string DigitalScaleUnit
        {
            // Changing the scale name does not touch this unit value. Only its visibility flag is
            // recomputed by the DigitalScaleName setter.
            get { return _digitalScaleUnit; }
            set { _digitalScaleUnit = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1640900522 - 1425271577) ^ 215642357)); }
        }

        /// <summary>
        /// 称重单位是否可见
        /// </summary>
        public string DigitalScaleUnitVisible
        {
            // This setter is public as well, so a direct assignment replaces the value derived
            // from DigitalScaleName. The derived value returns only when DigitalScaleName is
            // assigned again.
            get { return _digitalScaleUnitVisible; }
            set { _digitalScaleUnitVisible = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1127307468 - 1428604112) ^ -301277324)); }
        }

        /// <summary>
        /// 上传条码是否按检验位方式
        /// </summary>
        public string DigitalScaleBarCodeCheck
        {
            get { return _digitalScaleBarCodeCheck; }
            set { _digitalScaleBarCodeCheck = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553305823)); }
        }

        /// <summary>
        /// 上传条码格式
        /// </summary>
        public string DigitalScaleBarCodeFormat
        {
            get { return _digitalScaleBarCodeFormat; }
            set { _digitalScaleBarCodeFormat = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1527283043 ^ -1527263629)); }
        }
        public string DigitalScaleBarCodeType
        {
            get { return _digitalScaleBarCodeType; }
            set { _digitalScaleBarCodeType = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2112203083 ^ 2112218223)); }
        }
        public string DigitalScaleBarCodeExportFormat
        {
            get { return _digitalScaleBarCodeExportFormat; }
            // Begins as an empty string because _digitalScaleBarCodeExportFormat is initialized
            // with "" rather than through S1QVT3O1N3g.
            set { _digitalScaleBarCodeExportFormat = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1127307468 - 1428604112) ^ -301277526)); }
        }
        public string DigitalScaleBarCodeRetention
        {
            get { return _digitalScaleBarCodeRetention; }
            set { _digitalScaleBarCodeRetention = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2094029201 << 5 ^ -1710522440)); }
        }
        public string DigitalDownPromotePrice
        {
            get { return _digitalDownPromotePrice; }
            set { _digitalDownPromotePrice = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~2042313509 ^ -2042328818)); }
        }
        /// <summary>
        /// This property and the four after it are virtual, so the override caveat given for
        /// AutoWeightTip applies to each of them.
        /// </summary>
        public virtual string DigitalScaleDefaultExport
        {
            get { return _digitalScaleDefaultExport; }
            set { _digitalScaleDefaultExport = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(681003521 ^ -1376029525 ^ -2056490836)); }
        }
        public virtual string DigitalScalePLUType
        {
            get { return _digitalScalePLUType; }
            set { _digitalScalePLUType = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-334764020 ^ -334780880)); }
        }
        public virtual string DigitalDiaoBaoScaleType
        {
            get { return _digitalDiaoBaoScaleType; }
            set { _digitalDiaoBaoScaleType = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553305091)); }
        }
        public virtual string DigitalDiaoBaoPortType
        {
            get { return _digitalDiaoBaoPortType; }
            set { _digitalDiaoBaoPortType = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1768419964 ^ -1768406244)); }
        }
        public virtual string DigitalDiaoBaoSamePLU
        {
            get { return _digitalDiaoBaoSamePLU; }
            set { _digitalDiaoBaoSamePLU = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165082331)); }
        }

        public string DigitalScaleBarSelType
        {
            get { return _digitalScaleBarSelType; }
            // Not virtual, unlike the DiaoBao properties just above, so its store-then-notify
            // behaviour cannot be replaced by a derived class.
            set { _digitalScaleBarSelType = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1845076908 ^ 1845095770)); }
        }

        /// <summary>
        /// 导出条码ID
        /// </summary>
        public string DigitalScaleBarCodeId
        {
            get { return _digitalScaleBarCodeId; }
            set { _digitalScaleBarCodeId = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(840494594 << 2 ^ -932972754)); }
        }
        public virtual string DigitalScaleAmountPrecision
        {
            get { return _digitalScaleAmountPrecision; }
            // The precision settings from here down to GetWeightStabilizeMode are virtual and
            // stored as text. Nothing in this class checks that they hold a number.
            set { _digitalScaleAmountPrecision = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997874914)); }
        }

        public virtual string DigitalScalePricePrecision
        {
            get { return _digitalScalePricePrecision; }
            // Unlike its sibling precision properties, this one starts empty, so code that parses
            // it must cope with empty text on a new instance.
            set { _digitalScalePricePrecision = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980578780)); }
        }

        public virtual string DigitalScaleNumsPrecision
        {
            get { return _digitalScaleNumsPrecision; }
            set { _digitalScaleNumsPrecision = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980578708)); }
        }

        public virtual string DigitalScaleWeightPrecision
        {
            get { return _digitalScaleWeightPrecision; }
            set { _digitalScaleWeightPrecision = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630450216)); }
        }

        public virtual string GetWeightStabilizeMode
        {
            get { return _getWeightStabilizeMode; }
            set { _getWeightStabilizeMode = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-529367334 ^ -529387796)); }
        }

        /// <summary>
        /// 扣重模式
        /// </summary>
        public virtual string DecTareWeightMode
        {
            get { return _decTareWeightMode; }
            set { _decTareWeightMode = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2112203083 ^ 2112223533)); }
        }

        /// <summary>
        /// 自动下载
        /// </summary>
        public virtual string bAutoStartDownLoad
        {
            get { return _autoStartDownLoad; }
            // Shares its initializer argument expression with _getComWeightMode, but each property
            // has its own field, so changing one never affects the other.
            set { _autoStartDownLoad = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-1963179369)) ^ 1963191781)); }
        }
            

        public string ZMWinTitle
        {
            get { return _zmWinTitle; }
            // Plain, non-virtual property whose field starts empty. Assigning it notifies like the
            // others.
            set { _zmWinTitle = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142295394)); }
        }

        public virtual string bExportPathFreeSet
        {
            get { return _exportPathFreeSet; }
            set { _exportPathFreeSet = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342 ^ -1172373932)); }
        }

        public string IsStartingUp
        {
            get { return _isStartingUp; }
            // Although the name reads like a true-or-false flag, the value is stored and returned
            // as any string, with no conversion.
            set { _isStartingUp = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782 ^ 1990351208)); }
        }

        public string bStartCheckBit
        {
            get { return _startCheckBit; }
            // Non-virtual, unlike most of the b-prefixed properties around it, so a derived class
            // cannot override it.
            set { _startCheckBit = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2045533325 >> 6 ^ -31973473)); }
        }

        public virtual string PLUCodeNotLimit5
        {
            get { return _pluCodeNotLimit5; }
            // Virtual. Nothing in this class enforces any length limit on the text it stores.
            set { _pluCodeNotLimit5 = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1834666449 ^ -1834653923)); }
        }

        public virtual string bNotCalAmt
        {
            get { return _notCalAmt; }
            set { _notCalAmt = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165074757)); }
        }

        public virtual string bElecCovertUnit
        {
            get { return _elecCovertUnit; }
            // The field is named _elecCovertUnit and the property bElecCovertUnit. Both keep that
            // spelling, which must be matched exactly when binding by name.
            set { _elecCovertUnit = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2094029201 << 5 ^ -1710529714)); }
        }

        /// <summary>
        /// 提示自动关闭
        /// </summary>
        public virtual string bAutoCloseTip
        {
            get { return _autoCloseTip; }
            set { _autoCloseTip = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831 ^ 364202262)); }
        }

        /// <summary>
        /// 得到电子秤价格重计算金额
        /// </summary>
        public virtual string bCalByElecPrice
        {
            get { return _calByElecPrice; }
            // Only stores a setting. No amount is calculated anywhere in this class, whatever
            // value it holds.
            set { _calByElecPrice = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(2074909191)) ^ -2074921897)); }
        }

        public virtual string MinToNotify
        {
            get { return _minToNotify; }
            // Stored as text. Nothing here parses it or limits it to a range of values.
            set { _minToNotify = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1673856703 ^ 1673877358)); }
        }

        public virtual string bWriteDownLoadLog
        {
            get { return _writeDownLoadLog; }
            // Its initializer uses the same argument expression as _digitalDiaoBaoScaleType and
            // _digitalScaleWeightPrecision, but the three fields are separate.
            set { _writeDownLoadLog = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043579445)); }
        }

        public virtual string bAutoMakePLU
        {
            get { return _autoMakePLU; }
            // Virtual, so the override caveat given for AutoWeightTip applies here as well.
            set { _autoMakePLU = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200963852)); }
        }

        public virtual string bStartSpecDownFlag
        {
            get { return _startSpecDownFlag; }
            set { _startSpecDownFlag = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1835984218 ^ 1835972470)); }
        }

        public string DigitalScaleDownLoadType
        {
            get { return _digitalScaleDownLoadType; }
            set
            {
                // Written as two statements like ElecDownLoadSort, with the field stored before
                // the notification. It is not virtual, so derived classes cannot change this
                // order.
                _digitalScaleDownLoadType = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-2077823038 + 1223787336) ^ -854056610));
            }
        }

        public virtual string bNotModiQty
        {
            get { return _notModiQty; }
            // The last of the virtual b-prefixed settings. It follows the same store-then-notify
            // pattern with no validation.
            set { _notModiQty = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(682789124 ^ 682810252)); }
        }



        /// <summary>
        /// A public field rather than a property, so assigning it raises no change notification. It
        /// stays null until outside code assigns it, and invoking it while null throws
        /// NullReferenceException, so callers must check it first. If several methods are combined
        /// into it, invoking it returns only the result of the last one.
        /// </summary>
        public DelegateGetPromotionPrice getPromotionPrice;
        /// <summary>
        /// The delegate type is nested in ElectronicParam, so code outside the class names it as
        /// ElectronicParam.DelegateGetPromotionPrice. Declaring it after the field that uses it is
        /// allowed, because C# member order does not affect resolution.
        /// </summary>
        public delegate ElecDonwPromitonPriceModel DelegateGetPromotionPrice(t_bi_product_Model product);
    }
}
