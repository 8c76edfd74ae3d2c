/*
 * Builds the column layouts that the label-building screens use to bind their grids, plus two
 * small fixed settings objects for panels and print sets. Each grid builder creates a new list of
 * GridColumnData, adds the columns in order, and wraps the list in a GridPresentData that also
 * names the key, parent and check properties. GetGridPresent picks a builder from a
 * LabelBuilderGridStyleType. For order imports, a second switch on the ImportSourceData key picks
 * the builder, and most import builders also write the shared CONVERTSTR mapping into the
 * ImportSourceData they receive. Some layouts change at run time, depending on values read through
 * CommBusiness: a parameter flag, the cloud version and the label setting record.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using WinModules.LabelBuilder.AppFace.Child;
using WinModules.LabelBuilder.AppFace.Child.CollectSet;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Composite.BaseBlock;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;
using ComBusinessLayer.BaseBusiness;
using Models.LabelModel;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common
{
    /// <summary>
    /// Grid视图样式
    /// </summary>
    public class PresentHelper
    {
        /// <summary>
        /// Field mapping handed to import sources through ImportSourceData.Mapping. It is a
        /// comma-separated list of "Source as Target" pairs, and every pair here maps a name to
        /// itself, for example "SalePrice as SalePrice". There are twelve pairs, from ItemCode to
        /// ValidityDays. Adding a column to an import grid whose data comes through this mapping
        /// means adding a matching pair here. Otherwise the property may not be produced under the
        /// name that DataPropertyName expects.
        /// </summary>
        private const string CONVERTSTR = "ItemCode as ItemCode,ItemName as ItemName,Producer as Producer,Specification as Specification,UnitName as UnitName,SalePrice as SalePrice,WeighSalePrice as WeighSalePrice,VipPrice as VipPrice,BrandName as BrandName,SelfCode as SelfCode,Level as Level,ValidityDays as ValidityDays";
        /// <summary>
        /// 获取Grid视图样式
        /// </summary>
        /// <param name="_styleType"></param>
        /// <param name="_para"></param>
        /// <returns></returns>
        public static GridPresentData GetGridPresent(LabelBuilderGridStyleType _styleType, object _para = null)
        {
            // Stays null unless one of the recognised style types replaces it. A caller passing
            // any other LabelBuilderGridStyleType gets null back and must handle that before
            // reading Columns or PrimaryName.
            GridPresentData _result = null;

            // Dispatch on the requested grid style. The optional _para is only read by the import
            // branches, where it is cast with "as" to ImportSourceData. A value of any other type
            // therefore reaches those builders as null.
            switch (_styleType)
            {
                // The print list layout is built by GetDataGridViewColumn. That builder reads the
                // row-number flag, the cloud version and the label setting record each time it
                // runs, so the column set can differ between calls.
                case LabelBuilderGridStyleType.PrintList:
                    _result = GetDataGridViewColumn(_styleType);
                    break;
                // The search result layout ignores _para. Its columns depend on the cloud version
                // and on the cached CommBusiness.PrintInfo.
                case LabelBuilderGridStyleType.SearchingList:
                    _result = GetGridPresent_SearchingList(_styleType);
                    break;
                // Archive and plan imports share one layout, so the fall-through from
                // Import_Archive to Import_Plan is deliberate. A change to
                // GetGridPresent_Import_Archive affects both sources. The ImportSourceData in
                // _para is required, because the builder writes its Mapping before doing anything
                // else.
                case LabelBuilderGridStyleType.Import_Archive:
                case LabelBuilderGridStyleType.Import_Plan:
                    _result = GetGridPresent_Import_Archive(_styleType, _para as ImportSourceData);
                    break;
                // Order imports go through a second dispatcher keyed on ImportSourceData.Key. The
                // style type is passed along unchanged, so inside those builders _styleType is
                // always Import_Order.
                case LabelBuilderGridStyleType.Import_Order:
                    _result = GetGridPresent_Import_Order(_styleType, _para as ImportSourceData);
                    break;
                // Unknown style types fall through with _result still null. No exception is raised
                // here.
                default:
                    break;
            }

            // The result is returned as built; none of the branches caches it. Each call produces
            // new GridColumnData objects that the caller may change freely.
            return _result;
        }


        /// <summary>
        /// 上下组合面板
        /// 块区配置
        /// </summary>
        public static BlockConfig CreateBlockConfig()
        {
            // Builds the header and body settings for a panel split into an upper and a lower
            // part. A new BlockConfig is returned on each call, so one panel's settings can be
            // changed without touching another's.
            BlockConfig _result = new BlockConfig();

            // Header text uses the SimSun family (宋体) at 9 points. System.Drawing substitutes a
            // default family if that font is not installed, so the call does not fail on machines
            // without it.
            _result.Header.Font = new Font("宋体", 9);
            // The header row is fixed at 24 pixels, which fits a 9-point font with a few pixels of
            // padding above and below.
            _result.Header.Height = 24;

            // The body uses the same font and size as the header, so text in both parts lines up
            // visually.
            _result.Body.Font = new Font("宋体", 9);
            _result.Body.BackColor = Color.White;
            // The body is white with a Gainsboro (light grey) border, which separates the two
            // parts without a heavy line.
            _result.Body.BorderColor = Color.Gainsboro;

            // The Font objects created above go out with the BlockConfig. Whoever holds the config
            // is the only owner of those GDI+ handles.
            return _result;
        }

        #region SetControlArg

        /// <summary>
        /// Describes how a print set is identified and shown: SetId is the primary key property and
        /// SetName is the property displayed to the user. These names must match properties on the
        /// print set objects bound to the set control.
        /// </summary>
        public static PrintSetPresentData GetSetPresent()
        {
            // A new PrintSetPresentData is built per call rather than kept in a static field, so
            // callers cannot change a shared instance by accident.
            return
            new PrintSetPresentData()
            {
                SetPrimaryName = "SetId",
                SetDisplayName = "SetName",
            };
        }
        #endregion


        /// <summary>
        /// Assembles a print-list layout whose rows are PrintSetDetailData objects identified by
        /// ItemCode and grouped by SetId. Prices are declared as decimal and shown with two
        /// decimals, right-aligned and shifted left by 10. Dates and descriptive fields are plain
        /// read-only strings. Only the checkbox and the count and time fields are editable.
        /// </summary>
        private static GridPresentData GetGridPresent_PrintList(LabelBuilderGridStyleType _styleType)
        {
            List<GridColumnData> _columns = new List<GridColumnData>();
            // Selection checkbox. The bound Checked property holds the strings "1" and "0" rather
            // than booleans, which is why DataType is string and TrueValue and FalseValue are
            // given explicitly. The same property name is returned as CheckName below, so the
            // grid's selection logic and this column stay tied together.
            GridColumnData _column = new GridColumnData()
            {
                ColumnType = CustomColumType.CheckBoxColumn,
                HeaderText = "选中",
                DataType = typeof(string),
                DataPropertyName = "Checked",
                TrueValue = "1",
                FalseValue = "0",
                Format = null,
                MinWidth = 60,
                OffsetX = 0,
                OffsetY = 0,
                ReadOnly = false,
            };
            _columns.Add(_column);
            _column = new GridColumnData()
                      {
                          HeaderText = "打印份数",
                          DataType = typeof(int),
                          DataPropertyName = "PrintCount",
                          MinWidth = 100,
                          ReadOnly = false,
                          ContentAlign = DataGridViewContentAlignment.MiddleCenter
                      };
            _column = new GridColumnData()
                      {
                          HeaderText = "建档时间",
                          DataType = typeof(int),
                          DataPropertyName = "createtime",
                          MinWidth = 160,
                          ReadOnly = false,
                          ContentAlign = DataGridViewContentAlignment.MiddleCenter
                      };
            _columns.Add(_column);
            _columns.Add(_column);
            _column = new GridColumnData()
                      {
                          HeaderText = "商品货号",
                          DataType = typeof(string),
                          DataPropertyName = "ItemCode",
                          MinWidth = 200,
                          ReadOnly = true,
                          ContentAlign = DataGridViewContentAlignment.MiddleLeft
                      };
            // Product code column, read-only. ItemCode is also the PrimaryName of the returned
            // layout, so this column shows the row key.
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "ItemName",
                MinWidth = 400,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "商品简称",
                DataType = typeof(string),
                DataPropertyName = "ItemShortName",
                MinWidth = 200,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "供应商编码",
                DataType = typeof(string),
                DataPropertyName = "VendorCode",
                MinWidth = 100,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "产地",
                DataType = typeof(string),
                DataPropertyName = "Producer",
                MinWidth = 75,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "规格",
                DataType = typeof(string),
                DataPropertyName = "Specification",
                MinWidth = 60,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "单位",
                DataType = typeof(string),
                DataPropertyName = "UnitName",
                MinWidth = 40,
                ReadOnly = true
            };
            _columns.Add(_column);
            // Retail price. Format "0.00" always gives two decimals, so 12.5 displays as "12.50"
            // and 3 as "3.00". OffsetX -10 moves the right-aligned text 10 pixels left, away from
            // the cell edge.
            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(decimal),
                DataPropertyName = "SalePrice",
                Format = "0.00",
                MinWidth = 65,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            // Price per jin (斤) for weighed fresh goods, kept separate from the unit price in
            // SalePrice. It uses the same two-decimal, right-aligned display, with a wider minimum
            // of 100 for the longer header.
            _column = new GridColumnData()
            {
                HeaderText = "生鲜售价（斤）",
                DataType = typeof(decimal),
                DataPropertyName = "WeighSalePrice",
                Format = "0.00",
                MinWidth = 100,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "特价",
                DataType = typeof(decimal),
                DataPropertyName = "SpecialPrice",
                Format = "0.00",
                MinWidth = 65,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "生鲜特价（斤）",
                DataType = typeof(decimal),
                DataPropertyName = "WeighSpecialPrice",
                Format = "0.00",
                MinWidth = 100,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            // The special-price start and end times are bound as strings, so they show exactly as
            // the data object formats them. No Format is applied here.
            _column = new GridColumnData()
            {
                HeaderText = "特价开始时间",
                DataType = typeof(string),
                DataPropertyName = "SpecialBeginDate",
                MinWidth = 150,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "特价结束时间",
                DataType = typeof(string),
                DataPropertyName = "SpecialEndDate",
                MinWidth = 150,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "会员价",
                DataType = typeof(decimal),
                DataPropertyName = "VipPrice",
                Format = "0.00",
                MinWidth = 65,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            // The VipPrice2, VipSpecialPrice and VipSpecialPrice2 columns follow the same pattern
            // as the non-member prices. Each price has a per-jin twin whose property name carries
            // the suffix 2, as shown by the headers.
            _column = new GridColumnData()
            {
                HeaderText = "会员价（斤）",
                DataType = typeof(decimal),
                DataPropertyName = "VipPrice2",
                Format = "0.00",
                MinWidth = 100,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "会员特价",
                DataType = typeof(decimal),
                DataPropertyName = "VipSpecialPrice",
                Format = "0.00",
                MinWidth = 65,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "会员特价（斤）",
                DataType = typeof(decimal),
                DataPropertyName = "VipSpecialPrice2",
                Format = "0.00",
                MinWidth = 100,
                ReadOnly = true,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "会员特价开始时间",
                DataType = typeof(string),
                DataPropertyName = "VipSpecialBeginDate",
                MinWidth = 150,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "会员特价结束时间",
                DataType = typeof(string),
                DataPropertyName = "VipSpecialEndDate",
                MinWidth = 150,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "品牌",
                DataType = typeof(string),
                DataPropertyName = "BrandName",
                MinWidth = 100,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "自编码",
                DataType = typeof(string),
                DataPropertyName = "SelfCode",
                MinWidth = 150,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "等级",
                DataType = typeof(string),
                DataPropertyName = "Level",
                MinWidth = 150,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "保质期",
                DataType = typeof(string),
                DataPropertyName = "ValidityDays",
                MinWidth = 65,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "颜色",
                DataType = typeof(string),
                DataPropertyName = "Color",
                MinWidth = 65,
                ReadOnly = true
            };
            _columns.Add(_column);
            _column = new GridColumnData()
            {
                HeaderText = "尺寸",
                DataType = typeof(string),
                DataPropertyName = "Size",
                MinWidth = 65,
                ReadOnly = true
            };
            _columns.Add(_column);
            // ParentName SetId links each detail row to its print set, and CheckName Checked
            // points at the checkbox column above. DataObjectType PrintSetDetailData is the row
            // type the grid binds to.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }
        /// <summary>
        /// Builds the print list layout returned for LabelBuilderGridStyleType.PrintList. Unlike
        /// the fixed layouts, it reads three runtime settings while building: the row-number flag,
        /// the cloud version, and the label setting record for the current sid and spid. The column
        /// count therefore varies. For example, with the flag on, a cloud version of 2 and stock
        /// display on, the row number, colour, size and stock columns are all present. With all
        /// three off, none of them are.
        /// </summary>
        private static GridPresentData GetDataGridViewColumn(LabelBuilderGridStyleType _styleType)
        {
            List<GridColumnData> _columns = new List<GridColumnData>();
            // The checkbox here is only 30 pixels wide, narrower than the 60-pixel variant
            // elsewhere, and it binds to the same "1" and "0" string values in Checked.
            GridColumnData _column = new GridColumnData()
            {
                ColumnType = CustomColumType.CheckBoxColumn,
                HeaderText = "选中",
                DataType = typeof(string),
                DataPropertyName = "Checked",
                TrueValue = "1",
                FalseValue = "0",
                Format = null,
                MinWidth = 30,
                OffsetX = 0,
                OffsetY = 0,
                ReadOnly = false,
            };
            // The checkbox is always the first column. Every optional column below is added after
            // it, so code that addresses columns by position must not assume fixed indexes beyond
            // this first one.
            _columns.Add(_column);
            //是否显示序号
            if (CommBusiness.GetLQHXParmFlag() == "1")
            {
                // Row number column. It is added only when CommBusiness.GetLQHXParmFlag() returns
                // exactly the string "1". Any other value, including null or "0", leaves it out
                // and shifts the later columns one place left.
                _column = new GridColumnData()
                          {
                              HeaderText = "序号",
                              DataType = typeof(int),
                              DataPropertyName = "sort",
                              MinWidth = 45,
                              ReadOnly = true,
                              ContentAlign = DataGridViewContentAlignment.MiddleCenter
                          };

                _columns.Add(_column);
            }
            //打印份数
            _column = new GridColumnData()
            {
                HeaderText = "打印份数",
                DataType = typeof(int),
                DataPropertyName = "PrintCount",
                MinWidth = 100,
                ReadOnly = false,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            // PrintCount is editable (ReadOnly false), so the number of copies is typed directly
            // into the grid. It is declared as int, which suits whole copy counts.
            _columns.Add(_column);

            //建档时间
            _column = new GridColumnData()
                      {
                          HeaderText = "建档时间",
                          DataType = typeof(int),
                          DataPropertyName = "createtime",
                          MinWidth = 160,
                          ReadOnly = false,
                          ContentAlign = DataGridViewContentAlignment.MiddleCenter
                      };

            // createtime is declared as int and left editable. Its values come from whatever the
            // bound row supplies, since nothing here converts them.
            _columns.Add(_column);


            // Bound to the lower-case property names used by this grid's rows (code, productcode,
            // productname and so on). These are not the ItemCode and ItemName style names in
            // CONVERTSTR, so rows must expose the lower-case names for the cells to fill.
            _column = new GridColumnData()
            {
                HeaderText = "自编码",
                DataType = typeof(string),
                DataPropertyName = "code",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // Product barcode column, read-only and left-aligned like the other identifier
            // columns.
            _column = new GridColumnData()
            {
                HeaderText = "商品条码",
                DataType = typeof(string),
                DataPropertyName = "productcode",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // Product name shares the 150-pixel minimum of most columns in this layout, so long
            // names may be cut off unless the grid lets columns grow.
            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "productname",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // Unit column. It comes before the optional colour and size pair, so units always
            // appear ahead of those columns.
            _column = new GridColumnData()
            {
                HeaderText = "商品单位",
                DataType = typeof(string),
                DataPropertyName = "productunit",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            //获取多件版本
            int _cloudVersion = CommBusiness.GetCloudVersion();
            //多件
            if (_cloudVersion == 2 || _cloudVersion == 4)
            {
                //颜色
                _column = new GridColumnData()
                {
                    HeaderText = "颜色",
                    DataType = typeof(string),
                    DataPropertyName = "colorname",
                    MinWidth = 150,
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft
                };

                // The colour column is added only when the cloud version is 2 or 4. For a version
                // of 1 or 3 neither colour nor size appears, and the retail price follows the unit
                // column directly.
                _columns.Add(_column);

                //尺寸
                _column = new GridColumnData()
                {
                    HeaderText = "尺码",
                    DataType = typeof(string),
                    DataPropertyName = "sizename",
                    MinWidth = 150,
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft
                };

                // The size column is always added together with colour, so the two appear or are
                // missing as a pair.
                _columns.Add(_column);
            }

            // The retail price is editable here (ReadOnly false) and typed as string without a
            // Format. Values show as the row's text, and edits are stored back as text.
            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(string),
                DataPropertyName = "sellprice",
                MinWidth = 150,
                ReadOnly = false,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // Member price, bound to mprice1. It is read-only, unlike the retail and special
            // prices in this layout.
            _column = new GridColumnData()
            {
                HeaderText = "会员价",
                DataType = typeof(string),
                DataPropertyName = "mprice1",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            // The store identifiers are read from the shared system parameters each time the
            // layout is built. They select which label setting record applies.
            int sid = CommBusiness.systemParam.sid;
            int spid = CommBusiness.systemParam.spid;
            // A new business object is created per call, and the query below goes to the label
            // settings on every build of this layout. Changes to the stock-display setting
            // therefore take effect the next time the layout is requested.
            LabelSettingInfoBusiness labelSettingInfoBiz = new LabelSettingInfoBusiness();
            // Returns the label setting record for this sid and spid. It can be null when none
            // exists, which the null check below covers.
            t_label_setting_info_Model printInfo = labelSettingInfoBiz.GetLabelSettingInfo(sid, spid);
            //是否显示库存
            if (printInfo != null && printInfo.IsDisplayStockType == 1)
            {
                // The stock column is shown only when a setting record exists and its
                // IsDisplayStockType equals 1. A missing record, or any other value, hides it, and
                // the validity column then follows the member price directly.
                _column = new GridColumnData()
                {
                    HeaderText = "库存",
                    DataType = typeof(string),
                    DataPropertyName = "stockQty",
                    MinWidth = 150,
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft
                };
                _columns.Add(_column);
            }

            // Validity date column, placed after the optional stock column.
            _column = new GridColumnData()
            {
                HeaderText = "有效期",
                DataType = typeof(string),
                DataPropertyName = "validdate",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // The special price is editable (ReadOnly false) and bound as a string, like the
            // retail price. The promotion fields that follow are read-only.
            _column = new GridColumnData()
            {
                HeaderText = "特价",
                DataType = typeof(string),
                DataPropertyName = "specialPrice",
                MinWidth = 150,
                ReadOnly = false,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // The promotion price and its start and end times are read-only strings. They show
            // promotion data as delivered and cannot be typed over in this grid.
            _column = new GridColumnData()
            {
                HeaderText = "促销价",
                DataType = typeof(string),
                DataPropertyName = "promotionprice",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "促销开始时间",
                DataType = typeof(string),
                DataPropertyName = "promotionbegintime",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "促销结束时间",
                DataType = typeof(string),
                DataPropertyName = "promotionendtime",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            // The remark is the last column and is editable, so free text can be entered for each
            // row.
            _column = new GridColumnData()
            {
                HeaderText = "备注",
                DataType = typeof(string),
                DataPropertyName = "remark",
                MinWidth = 150,
                ReadOnly = false,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            // Returns the same key settings as the other print layouts: ItemCode as primary, SetId
            // as parent, Checked as the checkbox property, and PrintSetDetailData rows. The
            // columns above bind to lower-case names, so the key names and column names here use
            // different conventions.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }

        /// <summary>
        /// Builds the search result layout. It has no checkbox and no editable count, and
        /// everything except the special price is read-only. Its columns depend on the cloud
        /// version and on the cached CommBusiness.PrintInfo rather than a fresh query.
        /// </summary>
        private static GridPresentData GetGridPresent_SearchingList(LabelBuilderGridStyleType _styleType)
        {
            List<GridColumnData> _columns = new List<GridColumnData>();

            // Barcode is the first column, since this layout has no selection checkbox.
            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "商品条码",
                DataType = typeof(string),
                DataPropertyName = "productcode",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // Product name column, with a slightly narrower minimum (130) than in the print list.
            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "productname",
                MinWidth = 130,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            //获取多件版本
            int _cloudVersion = CommBusiness.GetCloudVersion();
            //多件
            if (_cloudVersion == 2 || _cloudVersion == 4)
            {
                //颜色
                _column = new GridColumnData()
                {
                    HeaderText = "颜色",
                    DataType = typeof(string),
                    DataPropertyName = "colorname",
                    MinWidth = 120,
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft
                };

                _columns.Add(_column);

                //尺寸
                _column = new GridColumnData()
                {
                    HeaderText = "尺码",
                    DataType = typeof(string),
                    DataPropertyName = "sizename",
                    MinWidth = 120,
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft
                };

                _columns.Add(_column);
            }
            else
            {
                // When the cloud version is neither 2 nor 4, a single specification column bound
                // to productsize takes the place of the colour and size pair. Search results
                // therefore always show either colour and size or the specification, never both.
                _column = new GridColumnData()
                {
                    HeaderText = "规格",
                    DataType = typeof(string),
                    DataPropertyName = "productsize",
                    MinWidth = 120,
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft
                };

                _columns.Add(_column);
            }
            // Retail price, read-only in search results, unlike the print list where it can be
            // edited.
            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(string),
                DataPropertyName = "sellprice",
                MinWidth = 130,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            // Here the unit column comes after the price, in a different order from the print
            // list.
            _column = new GridColumnData()
            {
                HeaderText = "商品单位",
                DataType = typeof(string),
                DataPropertyName = "productunit",
                MinWidth = 120,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            // Validity date column, the same definition as in the print list.
            _column = new GridColumnData()
            {
                HeaderText = "有效期",
                DataType = typeof(string),
                DataPropertyName = "validdate",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // The special price is editable even in search results (ReadOnly false). It is the
            // only column in this layout that the user can change.
            _column = new GridColumnData()
            {
                HeaderText = "特价",
                DataType = typeof(string),
                DataPropertyName = "specialPrice",
                MinWidth = 150,
                ReadOnly = false,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // The promotion columns repeat the print list definitions so search results and the
            // print list show the same promotion fields.
            _column = new GridColumnData()
            {
                HeaderText = "促销价",
                DataType = typeof(string),
                DataPropertyName = "promotionprice",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "促销开始时间",
                DataType = typeof(string),
                DataPropertyName = "promotionbegintime",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "促销结束时间",
                DataType = typeof(string),
                DataPropertyName = "promotionendtime",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);
            
            // Uses the static CommBusiness.PrintInfo rather than querying the label settings as
            // the print list does. The stock column shows only if that cached object exists and
            // its IsDisplayStockType equals 1. Whether it reflects the latest setting depends on
            // when PrintInfo was last assigned.
            if (ComBusinessLayer.BaseBusiness.CommBusiness.PrintInfo != null && ComBusinessLayer.BaseBusiness.CommBusiness.PrintInfo.IsDisplayStockType == 1)
            {
                _column = new GridColumnData()
                {
                    HeaderText = "库存",
                    DataType = typeof(string),
                    DataPropertyName = "stockQty",
                    MinWidth = 150,
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft
                };
                _columns.Add(_column);
            }



            // Only PrimaryName is set. ParentName and CheckName stay at their defaults, and
            // DataObjectType is object, so the grid receives no specific row type for search
            // results.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                DataObjectType = typeof(object),
                Columns = _columns
            };
        }

        /// <summary>
        /// Builds the layout for archive and plan imports. Its first step writes CONVERTSTR into
        /// the supplied ImportSourceData, which requires _importData to be non-null. The columns
        /// bind to ItemCode style names, the same names CONVERTSTR lists as targets.
        /// </summary>
        private static GridPresentData GetGridPresent_Import_Archive(LabelBuilderGridStyleType _styleType, ImportSourceData _importData)
        {

            // Changes the caller's ImportSourceData: after this call its Mapping is CONVERTSTR,
            // overwriting whatever was there. Building this grid layout is therefore also what
            // sets up the source's field mapping.
            _importData.Mapping = CONVERTSTR;
            List<GridColumnData> _columns = new List<GridColumnData>();

            // Product code is the first column and also the PrimaryName returned below, so each
            // imported row is identified by ItemCode.
            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "商品货号",
                DataType = typeof(string),
                DataPropertyName = "ItemCode",
                MinWidth = 75,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "ItemName",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "商品简称",
                DataType = typeof(string),
                DataPropertyName = "ItemShortName",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "产地",
                DataType = typeof(string),
                DataPropertyName = "Producer",
                MinWidth = 75,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "规格",
                DataType = typeof(string),
                DataPropertyName = "Specification",
                MinWidth = 60,
                ReadOnly = true
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "单位",
                DataType = typeof(string),
                DataPropertyName = "UnitName",
                MinWidth = 40,
                ReadOnly = true
            };

            _columns.Add(_column);


            // Prices are decimal columns with Format "0.00", so 8 displays as "8.00" and 2.456 as
            // "2.46". They are right-aligned and pulled 10 pixels in from the right edge.
            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(decimal),
                DataPropertyName = "SalePrice",
                ReadOnly = true,
                Format = "0.00",
                MinWidth = 65,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };

            _columns.Add(_column);

            // Fresh-goods price per jin, shown with the same two-decimal formatting as the retail
            // price.
            _column = new GridColumnData()
            {
                HeaderText = "生鲜售价（斤）",
                DataType = typeof(decimal),
                ReadOnly = true,
                DataPropertyName = "WeighSalePrice",
                Format = "0.00",
                MinWidth = 100,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "会员价",
                DataType = typeof(decimal),
                ReadOnly = true,
                DataPropertyName = "VipPrice",
                Format = "0.00",
                MinWidth = 65,
                OffsetX = -10,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleRight
            };

            _columns.Add(_column);


            // The brand, self code, level and validity columns use narrow minimum widths (40 to
            // 75). They are plain read-only strings with no alignment set, so they use the grid
            // default.
            _column = new GridColumnData()
            {
                HeaderText = "品牌",
                DataType = typeof(string),
                DataPropertyName = "BrandName",
                MinWidth = 40,
                ReadOnly = true
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "自编码",
                DataType = typeof(string),
                DataPropertyName = "SelfCode",
                MinWidth = 75,
                ReadOnly = true
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "等级",
                DataType = typeof(string),
                DataPropertyName = "Level",
                MinWidth = 40,
                ReadOnly = true
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "保质期",
                DataType = typeof(string),
                DataPropertyName = "ValidityDays",
                MinWidth = 65,
                ReadOnly = true
            };

            _columns.Add(_column);

            // Only PrimaryName and Columns are set. No parent or check property is named, and no
            // row type is given, so these rows are identified only by ItemCode.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                Columns = _columns
            };
        }

        private static GridPresentData GetGridPresent_Import_Order(LabelBuilderGridStyleType _styleType, ImportSourceData _importData)
        {
            // Stays null when the key matches none of the four cases below.
            GridPresentData _result = null;

            // Chooses the order-import layout by the string in ImportSourceData.Key. The match is
            // exact and case-sensitive, so "Import-Order-Purchase" would not match. A null Key
            // goes to default and yields null. The _importData itself must be non-null, because
            // Key is read without a check.
            switch (_importData.Key)
            {
                // Purchase orders. This builder also sets the CONVERTSTR mapping on the source.
                case "import-order-purchase":
                    _result = Import_Order_Purchase(_styleType, _importData);
                    break;
                // Promotion orders. Unlike the other three order builders, this one leaves the
                // source's Mapping unchanged.
                case "import-order-promotion":
                    _result = Import_Order_Promotion(_styleType, _importData);
                    break;
                // Price adjustment orders. The layout has the same column properties as purchase
                // orders and also sets the mapping.
                case "import-order-adjustprice":
                    _result = Import_Order_AdjustPrice(_styleType, _importData);
                    break;
                // Gather orders. The column set is smaller, with no status column.
                case "import-order-gather":
                    _result = Import_Order_Gather(_styleType, _importData);
                    break;
                // Any other key leaves _result null.
                default:
                    break;
            }
            // Passes the chosen layout, or null, straight back through GetGridPresent to its
            // caller.
            return _result;
        }

        /// <summary>
        /// Builds the purchase-order import layout: store, sheet number, status, operation date and
        /// operator. Rows are keyed by ItemId rather than ItemCode, and grouped by SetId.
        /// </summary>
        private static GridPresentData Import_Order_Purchase(LabelBuilderGridStyleType _styleType, ImportSourceData _importData)
        {
            // Overwrites the source's Mapping with CONVERTSTR, the same way the archive import
            // does.
            _importData.Mapping = CONVERTSTR;

            List<GridColumnData> _columns = new List<GridColumnData>();

            // Store name, read-only and left-aligned, at the start of each order row.
            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "门店",
                DataType = typeof(string),
                DataPropertyName = "BranchName",
                MinWidth = 85,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // Business sheet number, bound to SheetNo, read-only.
            _column = new GridColumnData()
            {
                HeaderText = "业务单号",
                DataType = typeof(string),
                DataPropertyName = "SheetNo",
                MinWidth = 120,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // The status column is read-only unless the style type is PrintList. On the path
            // through GetGridPresent the style is Import_Order, so the comparison gives true and
            // the column is read-only.
            _column = new GridColumnData()
            {
                HeaderText = "单据状态",
                DataType = typeof(string),
                DataPropertyName = "Status",
                Format = "0.0#",
                MinWidth = 65,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            // Operation date, with the custom date format "yyyy-MM-dd": a four-digit year, then
            // two-digit month and day, joined by hyphens. It uses the same style-dependent
            // ReadOnly rule as the status column.
            _column = new GridColumnData()
            {
                HeaderText = "制单日期",
                DataType = typeof(string),
                DataPropertyName = "OperDate",
                Format = "yyyy-MM-dd",
                MinWidth = 75,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            // Operator name, with the same ReadOnly rule. It is read-only on the Import_Order
            // path.
            _column = new GridColumnData()
            {
                HeaderText = "制单人",
                DataType = typeof(string),
                DataPropertyName = "OperName",
                MinWidth = 60,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);

            // ItemId is the primary key for purchase-order rows, so selection and lookup on this
            // grid work by ItemId, not ItemCode.
            return new GridPresentData()
            {
                PrimaryName = "ItemId",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }

        /// <summary>
        /// Builds the promotion-order import layout. It binds to OrderNo, Subject, PromotionMode,
        /// OrderState, BillDate, FromDate and ToDate instead of the SheetNo and Status names the
        /// other order layouts use. It leaves ImportSourceData.Mapping as the caller set it.
        /// </summary>
        private static GridPresentData Import_Order_Promotion(LabelBuilderGridStyleType _styleType, ImportSourceData _importData)
        {
            List<GridColumnData> _columns = new List<GridColumnData>();

            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "门店",
                DataType = typeof(string),
                DataPropertyName = "BranchName",
                MinWidth = 85,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // The sheet number header here is bound to OrderNo, the name used for promotion
            // orders, while purchase, price adjustment and gather orders use SheetNo.
            _column = new GridColumnData()
            {
                HeaderText = "业务单号",
                DataType = typeof(string),
                DataPropertyName = "OrderNo",
                MinWidth = 120,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            // Promotion subject (名称), read-only, with a minimum width of 100.
            _column = new GridColumnData()
            {
                HeaderText = "促销名称",
                DataType = typeof(string),
                DataPropertyName = "Subject",
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                MinWidth = 100,
                ReadOnly = true
            };
            _columns.Add(_column);

            // Promotion mode, shown as a read-only string.
            _column = new GridColumnData()
            {
                HeaderText = "促销模式",
                DataType = typeof(string),
                DataPropertyName = "PromotionMode",
                MinWidth = 60,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);

            // The order state uses the ReadOnly rule based on PrintList, so it is read-only when
            // reached through the Import_Order dispatch.
            _column = new GridColumnData()
            {
                HeaderText = "单据状态",
                DataType = typeof(string),
                DataPropertyName = "OrderState",
                MinWidth = 65,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            // Bill date, formatted "yyyy-MM-dd" and centred like the other date fields in this
            // layout.
            _column = new GridColumnData()
            {
                HeaderText = "制单日期",
                DataType = typeof(string),
                DataPropertyName = "BillDate",
                Format = "yyyy-MM-dd",
                MinWidth = 75,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            // The start and end dates of the promotion period, FromDate and ToDate, share the date
            // format and ReadOnly rule of the bill date.
            _column = new GridColumnData()
            {
                HeaderText = "开始日期",
                DataType = typeof(string),
                DataPropertyName = "FromDate",
                Format = "yyyy-MM-dd",
                MinWidth = 75,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "结束日期",
                DataType = typeof(string),
                DataPropertyName = "ToDate",
                Format = "yyyy-MM-dd",
                MinWidth = 75,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);

            // Keyed by ItemId and grouped by SetId, the same as the purchase-order layout.
            return new GridPresentData()
            {
                PrimaryName = "ItemId",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }

        /// <summary>
        /// Builds the price-adjustment import layout. Its column properties and key settings are
        /// the same as the purchase-order layout, so changes to one usually need to be repeated in
        /// the other to keep them alike.
        /// </summary>
        private static GridPresentData Import_Order_AdjustPrice(LabelBuilderGridStyleType _styleType, ImportSourceData _importData)
        {

            // Sets the shared CONVERTSTR mapping on the source before the columns are built.
            _importData.Mapping = CONVERTSTR;

            List<GridColumnData> _columns = new List<GridColumnData>();

            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "门店",
                DataType = typeof(string),
                DataPropertyName = "BranchName",
                MinWidth = 85,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "业务单号",
                DataType = typeof(string),
                DataPropertyName = "SheetNo",
                MinWidth = 120,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // The status column has the same definition as in the purchase layout, including the
            // ReadOnly rule based on the style type.
            _column = new GridColumnData()
            {
                HeaderText = "单据状态",
                DataType = typeof(string),
                DataPropertyName = "Status",
                Format = "0.0#",
                MinWidth = 65,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "制单日期",
                DataType = typeof(string),
                DataPropertyName = "OperDate",
                Format = "yyyy-MM-dd",
                MinWidth = 75,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "制单人",
                DataType = typeof(string),
                DataPropertyName = "OperName",
                MinWidth = 60,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);

            // Keyed by ItemId, grouped by SetId, with Checked as the checkbox property.
            return new GridPresentData()
            {
                PrimaryName = "ItemId",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }

        /// <summary>
        /// Builds the gather-order import layout: store, sheet number, operation date and operator,
        /// with no status column. The date and operator columns are wider (150 and 100) than in the
        /// purchase layout.
        /// </summary>
        private static GridPresentData Import_Order_Gather(LabelBuilderGridStyleType _styleType, ImportSourceData _importData)
        {
            // Like the purchase and price-adjustment builders, this overwrites the source's
            // Mapping with CONVERTSTR.
            _importData.Mapping = CONVERTSTR;
            List<GridColumnData> _columns = new List<GridColumnData>();

            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "门店",
                DataType = typeof(string),
                DataPropertyName = "BranchName",
                MinWidth = 100,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "业务单号",
                DataType = typeof(string),
                DataPropertyName = "SheetNo",
                MinWidth = 120,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft
            };

            _columns.Add(_column);


            // Operation date, formatted "yyyy-MM-dd" and read-only on the Import_Order path, since
            // the style type passed in is not PrintList.
            _column = new GridColumnData()
            {
                HeaderText = "制单日期",
                DataType = typeof(string),
                DataPropertyName = "OperDate",
                Format = "yyyy-MM-dd",
                MinWidth = 150,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "制单人",
                DataType = typeof(string),
                DataPropertyName = "OperName",
                MinWidth = 100,
                ReadOnly = (_styleType != LabelBuilderGridStyleType.PrintList),
                OffsetX = 0,
                OffsetY = 0,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);

            // Keyed by ItemId and grouped by SetId, the same as the other order layouts.
            return new GridPresentData()
            {
                PrimaryName = "ItemId",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }

        /// <summary>
        /// 选择商品界面，数据绑定的列
        /// </summary>
        /// <returns></returns>
        public static GridPresentData GetDataSelectProductGridViewColumn()
        {
            // Builds the product selection grid: a checkbox, then product fields whose columns
            // take a share of the grid's width. The editable count and time columns come last and
            // have fixed minimum widths. Colour and size are inserted only for cloud version 2 or
            // 4.
            List<GridColumnData> _columns = new List<GridColumnData>();
            // The selection checkbox stores "1" or "0" in the string Checked property, the same
            // convention as the print list.
            GridColumnData _column = new GridColumnData()
            {
                ColumnType = CustomColumType.CheckBoxColumn,
                HeaderText = "选中",
                DataType = typeof(string),
                DataPropertyName = "Checked",
                TrueValue = "1",
                FalseValue = "0",
                Format = null,
                MinWidth = 30,
                OffsetX = 0,
                OffsetY = 0,
                ReadOnly = false,
            };
            _columns.Add(_column);


            // AutoSizeMode Fill is the WinForms mode in which a column takes a share of the grid's
            // spare width instead of keeping a fixed width, so no MinWidth is given. The barcode
            // column is declared as int.
            _column = new GridColumnData()
            {
                HeaderText = "商品条码",
                DataType = typeof(int),
                DataPropertyName = "productcode",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            // Self code, bound to code. Like the other product fields here it is a read-only Fill
            // column.
            _column = new GridColumnData()
            {
                HeaderText = "自编码",
                DataType = typeof(string),
                DataPropertyName = "code",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "productname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "商品单位",
                DataType = typeof(string),
                DataPropertyName = "productunit",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The specification (productsize) is always shown in this grid. Colour and size, when
            // enabled, are added after it, not in place of it as in search results.
            _column = new GridColumnData()
            {
                HeaderText = "规格",
                DataType = typeof(string),
                DataPropertyName = "productsize",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);
            //获取多件版本
            int _cloudVersion = CommBusiness.GetCloudVersion();
            //多件
            if (_cloudVersion == 2 || _cloudVersion == 4)
            {
                //颜色
                _column = new GridColumnData()
                {
                    HeaderText = "商品颜色",
                    DataType = typeof(string),
                    DataPropertyName = "colorname",
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };

                // Product colour, added only for cloud version 2 or 4. It is a Fill column like
                // its neighbours.
                _columns.Add(_column);

                //尺寸
                _column = new GridColumnData()
                {
                    HeaderText = "尺码",
                    DataType = typeof(string),
                    DataPropertyName = "sizename",
                    ReadOnly = true,
                    ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };

                // Size always follows colour, so both columns are present or absent together.
                _columns.Add(_column);

            }

            // Retail and member prices are read-only string columns here; prices cannot be edited
            // in the selection grid.
            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(string),
                DataPropertyName = "sellprice",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "会员价",
                DataType = typeof(string),
                DataPropertyName = "mprice1",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);
            
            // Validity date column, the last of the Fill columns before the editable fields.
            _column = new GridColumnData()
            {
                HeaderText = "有效期",
                DataType = typeof(string),
                DataPropertyName = "validdate",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The copy count is editable and has a fixed 100-pixel minimum rather than Fill, so it
            // keeps a usable width while the product columns share the rest.
            _column = new GridColumnData()
            {
                HeaderText = "打印份数",
                DataType = typeof(int),
                DataPropertyName = "PrintCount",
                MinWidth = 100,
                ReadOnly = false,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);

            // createtime is declared as int, left editable, and given a fixed 160-pixel minimum,
            // in the same way as the print list.
            _column = new GridColumnData()
            {
                HeaderText = "建档时间",
                DataType = typeof(int),
                DataPropertyName = "createtime",
                MinWidth = 160,
                ReadOnly = false,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter
            };

            _columns.Add(_column);

            // Returns the print-list style keys (ItemCode, SetId, Checked, PrintSetDetailData), so
            // selected rows use the same key properties as the print list.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }
        /// <summary>
        /// 单据导入界面，数据绑定的列
        /// </summary>
        /// <returns></returns>
        public static GridPresentData GetDocumentsImportGridViewColumn()
        {
            // Builds the grid used when importing documents: a checkbox and six read-only product
            // columns that share the width. It has no runtime conditions, so every call gives the
            // same set of columns.
            List<GridColumnData> _columns = new List<GridColumnData>();
            GridColumnData _column = new GridColumnData()
            {
                ColumnType = CustomColumType.CheckBoxColumn,
                HeaderText = "选中",
                DataType = typeof(string),
                DataPropertyName = "Checked",
                TrueValue = "1",
                FalseValue = "0",
                Format = null,
                MinWidth = 30,
                OffsetX = 0,
                OffsetY = 0,
                ReadOnly = false,
            };
            _columns.Add(_column);


            // Barcode, declared as int and sized with Fill like the rest of this layout.
            _column = new GridColumnData()
            {
                HeaderText = "商品条码",
                DataType = typeof(int),
                DataPropertyName = "productcode",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "自编码",
                DataType = typeof(string),
                DataPropertyName = "code",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "productname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "商品单位",
                DataType = typeof(string),
                DataPropertyName = "productunit",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The specification column is always present here. This grid has no colour and size
            // variant.
            _column = new GridColumnData()
            {
                HeaderText = "规格",
                DataType = typeof(string),
                DataPropertyName = "productsize",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The retail price is the last column and is read-only.
            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(string),
                DataPropertyName = "sellprice",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The same key settings as the product selection grid, so rows taken from a document
            // import can be handled alike.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }

        /// <summary>
        /// 公司导入促销价格标签
        /// </summary>
        /// <returns></returns>
        public static GridPresentData GetPromotionExpiredProductGridViewColumn()
        {
            // Builds the grid for promotion-price labels imported from the company: a checkbox,
            // then read-only Fill columns for store, bill number, promotion times, product
            // details, prices and quantity. It reads no runtime settings.
            List<GridColumnData> _columns = new List<GridColumnData>();
            GridColumnData _column = new GridColumnData()
            {
                ColumnType = CustomColumType.CheckBoxColumn,
                HeaderText = "选中",
                DataType = typeof(string),
                DataPropertyName = "Checked",
                TrueValue = "1",
                FalseValue = "0",
                Format = null,
                MinWidth = 30,
                OffsetX = 0,
                OffsetY = 0,
                ReadOnly = false,
            };
            _columns.Add(_column);


            // The store name column is bound to storename and declared as int.
            _column = new GridColumnData()
            {
                HeaderText = "门店",
                DataType = typeof(int),
                DataPropertyName = "storename",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // Bill number, bound to billno.
            _column = new GridColumnData()
            {
                HeaderText = "单号",
                DataType = typeof(string),
                DataPropertyName = "billno",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            // The start time, end date and end time are three separate string columns (starttime,
            // enddate, endtime). They are shown as supplied, with no Format applied.
            _column = new GridColumnData()
            {
                HeaderText = "开始时间",
                DataType = typeof(string),
                DataPropertyName = "starttime",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "结束日期",
                DataType = typeof(string),
                DataPropertyName = "enddate",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "结束时间",
                DataType = typeof(string),
                DataPropertyName = "endtime",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "商品条码",
                DataType = typeof(string),
                DataPropertyName = "productcode",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "productname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "单位",
                DataType = typeof(string),
                DataPropertyName = "productunit",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The specification is bound to size and the place of origin to home, property names
            // specific to this source that differ from productsize and Producer elsewhere.
            _column = new GridColumnData()
            {
                HeaderText = "规格",
                DataType = typeof(string),
                DataPropertyName = "size",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "产地",
                DataType = typeof(string),
                DataPropertyName = "home",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(string),
                DataPropertyName = "sellprice",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The promotion price is bound to dcprice, not the promotionprice name used by the
            // print list and search layouts.
            _column = new GridColumnData()
            {
                HeaderText = "促销价",
                DataType = typeof(string),
                DataPropertyName = "dcprice",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // Quantity (qty) is the last column and is read-only text.
            _column = new GridColumnData()
            {
                HeaderText = "数量",
                DataType = typeof(string),
                DataPropertyName = "qty",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // Returns the print-list style keys, although the columns bind to this source's own
            // property names.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }

        /// <summary>
        /// 导入主单明细的列
        /// </summary>
        /// <returns></returns>
        public static GridPresentData GetImportMasterGridViewColumn()
        {
            // Builds the master (header) grid for imported documents. Several columns carry an
            // EnumLabelBusinessType in Tag: checkCake on some, checkAll on others. Whatever reads
            // Tag decides whether a column is hidden for a business type; the columns are built
            // the same way here either way. Columns with no Tag have nothing to filter on.
            List<GridColumnData> _columns = new List<GridColumnData>();
            // Row number with a fixed 45-pixel minimum. Its Tag holds
            // EnumLabelBusinessType.checkCake, so code that filters by Tag treats it with the
            // other checkCake columns.
            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "序号",
                DataType = typeof(int),
                ReadOnly = true,
                DataPropertyName = "sort",
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                MinWidth = 45,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };
            _columns.Add(_column);


            // The business number, bound to billno, has no Tag. It is declared as int and uses
            // Fill.
            _column = new GridColumnData()
            {
                HeaderText = "业务单号",
                DataType = typeof(int),
                DataPropertyName = "billno",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The customer column is tagged checkCake and declared as int, although it binds to
            // the name custname.
            _column = new GridColumnData()
            {
                HeaderText = "客户单位",
                DataType = typeof(int),
                ReadOnly = true,
                DataPropertyName = "custname",
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };

            _columns.Add(_column);

            // The supplier name, supplier code and store name columns are tagged checkAll rather
            // than checkCake. They form a separate group for any Tag-based filter.
            _column = new GridColumnData()
            {
                HeaderText = "货商名称",
                DataType = typeof(string),
                DataPropertyName = "supname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkAll//不显示
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "货商编码",
                DataType = typeof(string),
                DataPropertyName = "supcode",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkAll//不显示
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "门店",
                DataType = typeof(string),
                DataPropertyName = "storename",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkAll//不显示
            };

            _columns.Add(_column);

            // Creator name, with no Tag, so it is not in either tagged group.
            _column = new GridColumnData()
            {
                HeaderText = "制单人",
                DataType = typeof(string),
                DataPropertyName = "createname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            // The quantity and total amount columns are tagged checkCake and declared as int.
            _column = new GridColumnData()
            {
                HeaderText = "印制数量",
                DataType = typeof(int),
                ReadOnly = true,
                DataPropertyName = "billqty",
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "总金额",
                DataType = typeof(int),
                ReadOnly = true,
                DataPropertyName = "billamt",
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };

            _columns.Add(_column);

            // Creation date, bound to createtime, untagged and sized with Fill.
            _column = new GridColumnData()
            {
                HeaderText = "制单日期",
                DataType = typeof(string),
                DataPropertyName = "createtime",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);
            
            
            // The four promotion date and time columns use a fixed 150-pixel minimum instead of
            // Fill and carry no Tag, so they keep their width while the Fill columns share the
            // remaining space.
            _column = new GridColumnData()
            {
                HeaderText = "促销开始日期",
                DataType = typeof(string),
                DataPropertyName = "startdate",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "促销结束日期",
                DataType = typeof(string),
                DataPropertyName = "enddate",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
            };

            _columns.Add(_column);

            // The promotion start and end times are separate columns from the start and end dates
            // above (starttime and endtime versus startdate and enddate).
            _column = new GridColumnData()
            {
                HeaderText = "促销开始时间",
                DataType = typeof(string),
                DataPropertyName = "starttime",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "促销结束时间",
                DataType = typeof(string),
                DataPropertyName = "endtime",
                MinWidth = 150,
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
            };

            _columns.Add(_column);

            // Reviewer name and review date (signname and signtime), untagged Fill columns.
            _column = new GridColumnData()
            {
                HeaderText = "审核人",
                DataType = typeof(string),
                DataPropertyName = "signname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "审核日期",
                DataType = typeof(string),
                DataPropertyName = "signtime",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // Status text, bound to statusname, is the last column of the master grid.
            _column = new GridColumnData()
            {
                HeaderText = "状态",
                DataType = typeof(string),
                DataPropertyName = "statusname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // Uses the same ItemCode, SetId and Checked keys as the other print-related grids,
            // although none of the master columns binds to ItemCode or Checked.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }
        /// <summary>
        /// 导入主单明细的列
        /// </summary>
        /// <returns></returns>
        public static GridPresentData GetImportMasterDetailsGridViewColumn()
        {

            // Builds the detail grid shown under a selected master row. It mixes product columns,
            // checkAll-tagged columns and checkCake-tagged columns for the voucher fields.
            // Whatever reads Tag picks which group applies. This builder creates them all.
            List<GridColumnData> _columns = new List<GridColumnData>();
            // Row number, tagged checkCake like the master grid's row number, with a 45-pixel
            // minimum.
            GridColumnData _column = new GridColumnData()
            {
                HeaderText = "序号",
                DataType = typeof(int),
                ReadOnly = true,
                DataPropertyName = "sort",
                MinWidth = 45,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };
            _columns.Add(_column);

            // Untagged barcode column, bound to productcode and declared as int.
            _column = new GridColumnData()
            {
                HeaderText = "商品条码",
                DataType = typeof(int),
                DataPropertyName = "productcode",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "商品名称",
                DataType = typeof(string),
                DataPropertyName = "productname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            // Product specification, bound to productsize, untagged.
            _column = new GridColumnData()
            {
                HeaderText = "商品规格",
                DataType = typeof(string),
                DataPropertyName = "productsize",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "商品单位",
                DataType = typeof(string),
                DataPropertyName = "productunit",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "零售价",
                DataType = typeof(string),
                DataPropertyName = "sellprice",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);


            // Quantity and validity date carry the checkAll tag, so they fall in the same group as
            // the supplier and store columns of the master grid.
            _column = new GridColumnData()
            {
                HeaderText = "数量",
                DataType = typeof(string),
                DataPropertyName = "qty",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkAll//不显示
            };

            _columns.Add(_column);


            _column = new GridColumnData()
            {
                HeaderText = "有效期",
                DataType = typeof(string),
                DataPropertyName = "validdate",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkAll//不显示
            };

            _columns.Add(_column);


            // The promotion price and origin (home) are untagged Fill columns.
            _column = new GridColumnData()
            {
                HeaderText = "促销价",
                DataType = typeof(string),
                DataPropertyName = "promotionprice",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "产地",
                DataType = typeof(string),
                DataPropertyName = "home",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            _columns.Add(_column);

            // The voucher number column is bound to productcode, the same property as the barcode
            // column, so both show the same value. This one is tagged checkCake.
            _column = new GridColumnData()
            {
                HeaderText = "券号",
                DataType = typeof(string),
                DataPropertyName = "productcode",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };


            _columns.Add(_column);

            // The voucher name (fname) and the related products (productnames) are
            // checkCake-tagged string columns.
            _column = new GridColumnData()
            {
                HeaderText = "券名称",
                DataType = typeof(string),
                DataPropertyName = "fname",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };


            _columns.Add(_column);

            _column = new GridColumnData()
            {
                HeaderText = "关联商品",
                DataType = typeof(string),
                DataPropertyName = "productnames",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };


            _columns.Add(_column);

            // Remark, tagged checkCake and read-only in this grid, unlike the editable remark in
            // the print list.
            _column = new GridColumnData()
            {
                HeaderText = "备注",
                DataType = typeof(string),
                DataPropertyName = "remark",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };


            _columns.Add(_column);

            // A second validity column bound to validdate, tagged checkCake, while the one above
            // is tagged checkAll. Each tag group therefore has its own validity column.
            _column = new GridColumnData()
            {
                HeaderText = "有效期",
                DataType = typeof(string),
                DataPropertyName = "validdate",
                ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Tag = EnumLabelBusinessType.checkCake//不显示
            };

            _columns.Add(_column);

            // Returns the same key settings as the master grid, so master and detail layouts name
            // the same primary, parent and check properties.
            return new GridPresentData()
            {
                PrimaryName = "ItemCode",
                ParentName = "SetId",
                CheckName = "Checked",
                DataObjectType = typeof(PrintSetDetailData),
                Columns = _columns
            };
        }
    }
}
