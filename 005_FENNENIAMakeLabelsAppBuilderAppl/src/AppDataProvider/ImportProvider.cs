/*
 * Feeds a label-building import screen with its list of sources, its brand and category
 * navigators, and the rows to print. Catalogue items come from the local SQLite database:
 * Select_Item builds a paged query and a matching count query from the same filter, so both use
 * the same parameter names. Order-based sources take another path. The dispatch methods pick a
 * handler by source key, and the handler sends a message through UserSendMessage to the window
 * named by _MainWindowName. Only when the send succeeds does it read a JSON text file, found
 * through an ini setting, and turn it into list or detail rows. Calls share no state beyond fields
 * that nothing in the class changes.
 */
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;
using Microsoft.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WinModules.Common.SelectDialogs.Default;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using Microsoft.WinControls.AppFace.Environment;
using Microsoft.WinControls.Composite.Common;
using Newtonsoft.Json;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppDataProvider
{
    /// <summary>
    /// Each public method creates its own result, connection or message sender, so one instance can
    /// serve repeated calls without carrying anything between them.
    /// </summary>
    public class ImportProvider
    {
        /// <summary>
        /// Passed as the column mapping to Table.ConvertTableToList in Select_Item; nothing in this
        /// class assigns it, so it stays empty.
        /// </summary>
        private string m_itemMapping = "";

        /// <summary>
        /// Base projection for a page of catalogue items; GetItemSQL appends WHERE, ORDER BY and
        /// LIMIT to it. Items.Code is selected twice, as ItemCode and BarCode, and every row
        /// carries the constant columns Checked = '1' and PrintCount = 1. The left joins keep items
        /// whose brand or category row is missing, with null names.
        /// </summary>
        public const string m_itemSQL = @"select 
                                        Items.BrandId,
                                        Brands.Name as BrandName,
                                        Items.CategoryId as CategoryId,
                                        Categories.Name as CategoryName,
                                        Items.Id as ItemId,
                                        Items.Name as ItemName,
                                        Items.ShortName as ItemShortName,
                                        Items.Code as ItemCode,
                                        Items.Code as BarCode,
                                        Items.Mnemonic as Mnemonic,
                                        Items.MeasureFlag,  
                                        Items.SalePrice, 
                                        Items.VipPrice, 
                                        Items.UnitName,
                                        Items.Specification,
                                        Items.ValidityDays,
                                        Items.SelfCode,
                                        Items.Level,
                                        Items.Producer,
                                        '1' as Checked,
                                        1 as PrintCount                                        
                                     from Items
                                     left join Brands on Items.BrandId = Brands.Id
                                     left join Categories on Items.CategoryId = Categories.Id";
        /// <summary> 
        /// 获取选项设置
        /// </summary>
        /// <returns></returns>
        public SQLResult<object> GetPresent(LabelBuilderGridStyleType _styleType, object _para = null)
        {
            // Wraps the grid layout from PresentHelper in an SQLResult; _para is cast with as, so
            // anything other than an ImportSourceData reaches GetGridPresent as null.
            SQLResult<object> _il_result = new SQLResult<object>();
            _il_result.Data = PresentHelper.GetGridPresent(_styleType, _para as ImportSourceData);
            return _il_result;
        }

        #region 数据源加载

        /// <summary>
        ///  获取数据源
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<object>> GetImportSources()
        {
            // Returns five sources in a fixed order: one in the "item" group and four in the
            // "order" group. The order keys are the exact strings Select_Order and
            // Select_OrderDetail switch on, so a key renamed here must also be renamed there, or
            // those methods return null.
            SQLResult<List<object>> _il_result = new SQLResult<List<object>>();
            _il_result.Data = new List<object>();         ///档案来源

            //档案来源
            ImportSourceData _ll_sdata = new ImportSourceData()
            {
                Group = "item",
                Key = "import-default-archive",
                Text = "从【商品档案】选择",
                Enabled = true
            };
            _il_result.Data.Add(_ll_sdata);

            //采购来源
            _ll_sdata = new ImportSourceData()
            {
                Group = "order",
                Key = "import-order-purchase",
                Text = "从【采购收货单】选择",
                Enabled = true,
                Mapping = "MemberPrice as SalePrice"
            };
            // The purchase source is the only one given a Mapping, which renames MemberPrice to
            // SalePrice; the other sources leave Mapping at its default.
            _il_result.Data.Add(_ll_sdata);

            //促销来源
            _ll_sdata = new ImportSourceData()
            {
                Group = "order",
                Key = "import-order-promotion",
                Text = "从【促销单】选择",
                Enabled = true
            };
            _il_result.Data.Add(_ll_sdata);

            //调价来源
            _ll_sdata = new ImportSourceData()
            {
                Group = "order",
                Key = "import-order-adjustprice",
                Text = "从【调价单】选择",
                Enabled = true
            };
            _il_result.Data.Add(_ll_sdata);

            //采集来源
            _ll_sdata = new ImportSourceData()
            {
                Group = "order",
                Key = "import-order-gather",
                Text = "从【采集单】选择",
                Enabled = true
            };
            _il_result.Data.Add(_ll_sdata);

            return _il_result;
        }

        #endregion

        /// <summary>
        /// 获取导航数据源
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<NavigatorBlockData>> GetNavigateSources()
        {
            // Each block pairs a BlockConfig with rows from BaseInfoProvider; the block Codes
            // "brand" and "class" are the same strings GetItemFilter switches on in
            // ImportQuery.Category.
            BaseInfoProvider _il_bprovider = new BaseInfoProvider();

            SQLResult<List<NavigatorBlockData>> _il_result = new SQLResult<List<NavigatorBlockData>>();
            _il_result.Data = new List<NavigatorBlockData>();               ///导航方案数据源              ///主列表数据源

            //品牌
            NavigatorBlockData _ll_navigator1 = new NavigatorBlockData();
            // The block is added to the result before it is configured; the list holds the
            // reference, so the later Config and Data assignments still show up in the result.
            _il_result.Data.Add(_ll_navigator1);

            Microsoft.WinControls.Composite.BaseBlock.BlockConfig _ll_config = PresentHelper.CreateBlockConfig();
            _ll_config.Code = "brand";
            _ll_config.IsAutoFill = false;
            _ll_config.Title = " 品牌";
            // Brand block: a flat multi-select list that shows BrandName and returns BrandId
            // values.
            _ll_config.BlockType = Microsoft.WinControls.Composite.BaseBlock.BlockType.MutilSelect;
            _ll_config.IsMutilSelect = true;
            _ll_config.IsCanSwitch = true;
            _ll_config.DisplayMember = "BrandName";
            _ll_config.ValueMember = "BrandId";

            _ll_navigator1.Config = _ll_config;
            _ll_navigator1.Data = _il_bprovider.SelectBrand();

            //分类
            NavigatorBlockData _ll_navigator2 = new NavigatorBlockData();
            _il_result.Data.Add(_ll_navigator2);

            _ll_config = PresentHelper.CreateBlockConfig();
            _ll_config.Code = "class";
            _ll_config.IsAutoFill = true;
            _ll_config.Title = " 商品分类";
            // Category block: a tree built from ClassId and ParentId with RootValue 0 as the root
            // parent value, expanded from the start and allowing a single choice.
            _ll_config.BlockType = Microsoft.WinControls.Composite.BaseBlock.BlockType.Tree;
            _ll_config.IsMutilSelect = false;
            _ll_config.IsCanSwitch = true;
            _ll_config.PrimaryMember = "ClassId";
            _ll_config.DisplayMember = "ClassName";
            _ll_config.ValueMember = "ClassId";
            _ll_config.ParentMember = "ParentId";
            _ll_config.RootValue = 0;
            _ll_config.IsInitExpanded = true;

            _ll_navigator2.Config = _ll_config;
            _ll_navigator2.Data = _il_bprovider.SelectCategory();

            return _il_result;
        }

        #region Items数据源

        /// <summary>
        ///  1、从Items表中查询数据
        /// </summary>
        /// <param name="_para">查询条件</param>
        /// <param name="_pageIndex">页索引</param>
        /// <param name="_pageSize">页数量</param>
        /// <returns></returns>
        public PaginationResult<List<object>> Select_Item(ImportSourceQuery _para, int _pageIndex, int _pageSize)
        {
            BaseInfoProvider bprovider = new BaseInfoProvider();

            PaginationResult<List<object>> _il_result = new PaginationResult<List<object>>();
            _il_result.PageIndex = _pageIndex;
            _il_result.PageSize = _pageSize;
            _il_result.RecNum = 430;
            _il_result.Data = new List<object>();

            // One connection serves both the page query and the count query, and it is disposed in
            // finally whether they succeed or throw.
            DbConnection _il_conn = SystemConnection.GetSQLiteConnectionSQL();
            try
            {
                // ConfigQuery turns the screen's query into ImportQuery entries, which
                // GetItemFilter reads by Category and Code.
                List<ImportQuery> _ll_querys = new ConfigQuery().GetConfigQuery(_para);

                // The paged statement and the count statement come from two overloads of
                // GetItemSQL over the same query list, so their WHERE clauses match.
                SQLStatementData _ll_select = GetItemSQL(_ll_querys,
                                                    _il_conn, _pageIndex, _pageSize);

                SQLStatementData _ll_count = GetItemSQL(_ll_querys, _il_conn);

                DataTable _ll_dt = ComEntityBase.Select(_ll_select.SQL, _ll_select.Parameters, _il_conn, false).Table;
                // The count query runs with the page query's parameter list. Both statements come
                // from GetItemFilter over the same list, which numbers brand parameters from
                // @BrandId0 each time, so every name in the count SQL is present.
                DataTable _ll_dtnum = ComEntityBase.Select(_ll_count.SQL, _ll_select.Parameters, _il_conn, false).Table;
                List<PrintSetDetailData> list = Table.ConvertTableToList<PrintSetDetailData>(_ll_dt, this.m_itemMapping, null, null);
                _il_result.Data = Entity.ConvertObjectToList<object>(list);
                // The count query returns a single row, so its first cell is the total number of
                // matching items regardless of page; for example, 95 matches with a page size of
                // 20 still gives RecNum 95.
                _il_result.RecNum = Convert.ToInt32(_ll_dtnum.Rows[0][0]);
                return _il_result;
            }
            catch (Exception ex)
            {
                // Errors are reported through ErrMessage rather than rethrown, and Data stays the
                // empty list set above.
                _il_result.ErrMessage = "error from ItemData.Select():" + ex.Message;
                return _il_result;
            }
            finally
            {
                _il_conn.Dispose();
            }
        }

        /// <summary>
        /// Window name that every order handler passes to SendMessage as the target of its request.
        /// </summary>
        private readonly string _MainWindowName = "登录";
        #endregion

        #region 采购单据来源
        /// <summary>
        /// 从采购-收货单上查
        /// </summary>
        /// <param name="_para"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        public PaginationResult<List<object>> Select_Order(ImportSourceQuery _para,
            int _pageIndex, int _pageSize)
        {
            PaginationResult<List<object>> _il_p = null;
            // The source key chooses the handler. SoruceData must be an ImportSourceData, because
            // the as cast yields null otherwise and reading Key then throws. A key that matches no
            // case, such as "import-default-archive", leaves the result null.
            switch ((_para.SoruceData as ImportSourceData).Key)
            {
                case "import-order-purchase":
                    _il_p = Select_Order_Purchase(_para, _pageIndex, _pageSize);
                    break;
                case "import-order-promotion":
                    _il_p = Select_Order_Promotion(_para, _pageIndex, _pageSize);
                    break;
                case "import-order-adjustprice":
                    _il_p = Select_Order_AdjustPrice(_para, _pageIndex, _pageSize);
                    break;
                case "import-order-gather":
                    _il_p = Select_Order_Gather(_para, _pageIndex, _pageSize);
                    break;
            }

            return _il_p;
        }

        /// <summary>
        /// 获取详细数据
        /// </summary>
        /// <param name="_para"></param>
        /// <returns></returns>
        public SQLResult<List<object>> Select_OrderDetail(ImportSourceQuery _para)
        {
            SQLResult<List<object>> _il_p = null;
            // Same dispatch as Select_Order, but for the lines of one order; each handler expects
            // _para.Tag to hold an order row of the type its matching list handler produces.
            switch ((_para.SoruceData as ImportSourceData).Key)
            {
                case "import-order-purchase":
                    _il_p = Select_OrderDetail_Purchase(_para);
                    break;
                case "import-order-promotion":
                    _il_p = Select_OrderDetail_Promotion(_para);
                    break;
                case "import-order-adjustprice":
                    _il_p = Select_OrderDetail_AdjustPrice(_para);
                    break;
                case "import-order-gather":
                    _il_p = Select_OrderDetail_Gather(_para);
                    break;
            }

            return _il_p;
        }
        #region 采购单
        /// <summary>
        /// 采购单
        /// </summary>
        /// <param name="_para"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        private PaginationResult<List<object>> Select_Order_Purchase(ImportSourceQuery _para,
            int _pageIndex, int _pageSize)
        {
            PaginationResult<List<object>> _il_result = new PaginationResult<List<object>>();
            _il_result.PageIndex = _pageIndex;
            _il_result.PageSize = _pageSize;
            _il_result.Data = new List<object>();

            string _Number = "";
            // Only the first filter named OrderNo is used; its value must be a string or null,
            // because the direct cast throws on any other type.
            foreach (FilterFieldData _field in _para.FilterList)
            {
                if (_field.FieldName == "OrderNo")
                {
                    _Number = (string)_field.FieldValue;
                    break;
                }
            }
            // The request is the order number, page index and page size joined by commas; for
            // example, number "A1", page 0 and size 20 give "A1,0,20", and with no OrderNo filter
            // the request becomes ",0,20".
            string _Data = $"{_Number},{_pageIndex},{_pageSize}";

            UserSendMessage userSendMessage = new UserSendMessage();
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.Order_Purchase, _Data);
            // The reply is read from Purchase.txt only when SendMessage reports success.
            // Otherwise, or when the file is missing or empty, the page comes back with no rows
            // and RecNum as the constructor left it.
            if (messageResult.Success)
            {
                string content = ReadLocalTxt("Purchase.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    // Purchase lists use the TotalCount/Infos shape of Pages<T>.
                    var result = JsonConvert.DeserializeObject<Pages<PurchaseOrderData>>(content);
                    _il_result.RecNum = result.TotalCount; ;
                    foreach (var item in result.Infos)
                    {
                        _il_result.Data.Add(item);
                    }
                    return _il_result;
                }
            }
            return _il_result;
        }

        /// <summary>
        /// 采购单
        /// </summary>
        /// <param name="_para"></param>
        /// <returns></returns>
        private SQLResult<List<object>> Select_OrderDetail_Purchase(ImportSourceQuery _para)
        {
            SQLResult<List<object>> _il_p = new SQLResult<List<object>>();
            _il_p.Data = new List<object>();

            //获取单据ID
            string orderid = ((PurchaseOrderData)_para.Tag).Id;

            //发送消息
            UserSendMessage userSendMessage = new UserSendMessage();

            // _para.Tag must be a PurchaseOrderData, or the cast above throws; the order Id alone
            // is the payload, and the lines are read back from PurchaseDetail.txt.
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.PurchaseDetail, orderid);
            if (messageResult.Success)
            {
                //读取本地txt文件
                string content = ReadLocalTxt("PurchaseDetail.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    // The detail file holds a plain JSON array of PrintSetDetailData, with no
                    // paging wrapper.
                    var result = JsonConvert.DeserializeObject<List<PrintSetDetailData>>(content);

                    foreach (var item in result)
                    {
                        _il_p.Data.Add(item);
                    }
                    return _il_p;

                }
            }
            return _il_p;
        }
        #endregion

        #region 商品调价
        /// <summary>
        /// 商品调价
        /// </summary>
        /// <param name="_para"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        private PaginationResult<List<object>> Select_Order_AdjustPrice(ImportSourceQuery _para,
            int _pageIndex, int _pageSize)
        {
            PaginationResult<List<object>> _il_result = new PaginationResult<List<object>>();
            _il_result.PageIndex = _pageIndex;
            _il_result.PageSize = _pageSize;
            _il_result.Data = new List<object>();

            string _Number = "";
            foreach (FilterFieldData _field in _para.FilterList)
            {
                if (_field.FieldName == "OrderNo")
                {
                    _Number = (string)_field.FieldValue;
                    break;
                }
            }
            string _Data = $"{_Number},{_pageIndex},{_pageSize}";

            UserSendMessage userSendMessage = new UserSendMessage();
            // Same exchange as the purchase list, but with message type AdjustPrice and reply file
            // AdjustPrice.txt.
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.AdjustPrice, _Data);
            if (messageResult.Success)
            {
                string content = ReadLocalTxt("AdjustPrice.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    // Adjustment orders are read into PurchaseOrderData with the TotalCount/Infos
                    // shape, which is why Select_OrderDetail_AdjustPrice casts the Tag to that
                    // same type.
                    var result = JsonConvert.DeserializeObject<Pages<PurchaseOrderData>>(content);
                    _il_result.RecNum = result.TotalCount; ;
                    foreach (var item in result.Infos)
                    {
                        _il_result.Data.Add(item);
                    }
                    return _il_result;
                }
            }
            return _il_result;
        }

        /// <summary>
        /// 商品调价
        /// </summary>
        /// <param name="_para"></param>
        /// <returns></returns>
        private SQLResult<List<object>> Select_OrderDetail_AdjustPrice(ImportSourceQuery _para)
        {
            SQLResult<List<object>> _il_p = new SQLResult<List<object>>();
            _il_p.Data = new List<object>();

            //获取单据ID
            string orderid = ((PurchaseOrderData)_para.Tag).Id;

            //发送消息
            UserSendMessage userSendMessage = new UserSendMessage();

            // The Tag must be the PurchaseOrderData produced by Select_Order_AdjustPrice; the
            // lines come from AdjustPriceDetail.txt as a plain array.
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.AdjustPriceDetail, orderid);
            if (messageResult.Success)
            {
                //读取本地txt文件
                string content = ReadLocalTxt("AdjustPriceDetail.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    var result = JsonConvert.DeserializeObject<List<PrintSetDetailData>>(content);

                    foreach (var item in result)
                    {
                        _il_p.Data.Add(item);
                    }
                    return _il_p;

                }
            }
            return _il_p;
        }
        #endregion

        #region 采集单
        /// <summary>
        /// 采集单
        /// </summary>
        /// <param name="_para"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        private PaginationResult<List<object>> Select_Order_Gather(ImportSourceQuery _para,
            int _pageIndex, int _pageSize)
        {
            PaginationResult<List<object>> _il_result = new PaginationResult<List<object>>();
            _il_result.PageIndex = _pageIndex;
            _il_result.PageSize = _pageSize;
            _il_result.Data = new List<object>();

            string _Number = "";
            foreach (FilterFieldData _field in _para.FilterList)
            {
                if (_field.FieldName == "OrderNo")
                {
                    _Number = (string)_field.FieldValue;
                    break;
                }
            }
            string _Data = $"{_Number},{_pageIndex},{_pageSize}";

            UserSendMessage userSendMessage = new UserSendMessage();
            // Same exchange as the purchase list, but with message type Gather and reply file
            // Gather.txt.
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.Gather, _Data);
            if (messageResult.Success)
            {
                string content = ReadLocalTxt("Gather.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    // Gather replies use the other Pages<T> shape, with the total in count and the
                    // rows in List.
                    var result = JsonConvert.DeserializeObject<Pages<GatherOrderModel>>(content);
                    _il_result.RecNum = result.count;
                    foreach (var item in result.List)
                    {
                        // OperDate is parsed and rewritten in place as "yyyy-MM-dd HH:mm:ss".
                        // Convert.ToDateTime throws on text it cannot parse, and that exception is
                        // not caught here; a null OperDate becomes DateTime.MinValue.
                        item.OperDate = Convert.ToDateTime(item.OperDate).ToString("yyyy-MM-dd HH:mm:ss");
                        _il_result.Data.Add(item);
                    }
                    return _il_result;
                }
            }
            return _il_result;
        }

        /// <summary>
        /// 采集单
        /// </summary>
        /// <param name="_para"></param>
        /// <returns></returns>
        private SQLResult<List<object>> Select_OrderDetail_Gather(ImportSourceQuery _para)
        {
            SQLResult<List<object>> _il_p = new SQLResult<List<object>>();
            _il_p.Data = new List<object>();

            //获取单据ID
            string orderid = ((GatherOrderModel)_para.Tag).Id.ToString();

            //发送消息
            UserSendMessage userSendMessage = new UserSendMessage();

            // The GatherOrderModel Id is converted to text for the payload, so the Tag must be a
            // GatherOrderModel from Select_Order_Gather.
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.GatherDetail, orderid);
            if (messageResult.Success)
            {
                //读取本地txt文件
                string content = ReadLocalTxt("GatherDetail.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    // Unlike the other detail files, this one holds a single object, and its
                    // Detail collection carries the lines.
                    var result = JsonConvert.DeserializeObject<GatherOrderDetailModel>(content);

                    foreach (var item in result.Detail)
                    {
                        _il_p.Data.Add(item);
                    }
                    return _il_p;

                }
            }
            return _il_p;
        }
        #endregion
        #endregion

        #region 促销单
        /// <summary>
        /// 促销单
        /// </summary>
        /// <param name="_para"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        private PaginationResult<List<object>> Select_Order_Promotion(ImportSourceQuery _para,
            int _pageIndex, int _pageSize)
        {
            PaginationResult<List<object>> _il_result = new PaginationResult<List<object>>();
            _il_result.PageIndex = _pageIndex;
            _il_result.PageSize = _pageSize;
            _il_result.Data = new List<object>();

            string _Number = "";
            foreach (FilterFieldData _field in _para.FilterList)
            {
                if (_field.FieldName == "OrderNo")
                {
                    _Number = (string)_field.FieldValue;
                    break;
                }
            }
            string _Data = $"{_Number},{_pageIndex},{_pageSize}";

            UserSendMessage userSendMessage = new UserSendMessage();
            // Same exchange as the purchase list, but with message type Promotion and reply file
            // Promotion.txt.
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.Promotion, _Data);
            if (messageResult.Success)
            {
                string content = ReadLocalTxt("Promotion.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    // Promotion lists are read into PromotionOrderData with the TotalCount/Infos
                    // shape.
                    var result = JsonConvert.DeserializeObject<Pages<PromotionOrderData>>(content);
                    _il_result.RecNum = result.TotalCount; ;
                    foreach (var item in result.Infos)
                    {
                        _il_result.Data.Add(item);
                    }
                    return _il_result;
                }
            }
            return _il_result;
        }

        /// <summary>
        /// 促销单
        /// </summary>
        /// <param name="_para"></param>
        /// <returns></returns>
        private SQLResult<List<object>> Select_OrderDetail_Promotion(ImportSourceQuery _para)
        {
            SQLResult<List<object>> _il_p = new SQLResult<List<object>>();
            _il_p.Data = new List<object>();

            //获取单据ID
            string orderid = ((PromotionOrderData)_para.Tag).Id;

            //发送消息
            UserSendMessage userSendMessage = new UserSendMessage();

            // The Tag must be the PromotionOrderData produced by Select_Order_Promotion; the lines
            // come from PromotionDetail.txt as a plain array.
            var messageResult = userSendMessage.SendMessage(_MainWindowName, UserSendMessage.SendMessageType.PromotionDetail, orderid);
            if (messageResult.Success)
            {
                //读取本地txt文件
                string content = ReadLocalTxt("PromotionDetail.txt");
                if (!string.IsNullOrEmpty(content))
                {
                    var result = JsonConvert.DeserializeObject<List<PrintSetDetailData>>(content);

                    foreach (var item in result)
                    {
                        _il_p.Data.Add(item);
                    }
                    return _il_p;

                }
            }
            return _il_p;
        }
        #endregion
        /// <summary>
        ///  1、Items表SQL
        /// </summary>
        /// <param name="_queryList"></param>
        /// <param name="_conn"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        private SQLStatementData GetItemSQL(List<ImportQuery> _queryList, DbConnection _conn, int _pageIndex, int _pageSize)
        {
            // Builds the page query from the base projection, an optional WHERE from
            // GetItemFilter, ordering by Items.Code so the pages follow one order, and then
            // LIMIT/OFFSET.
            string sql = m_itemSQL;
            SQLFilterData _il_filter = GetItemFilter(_queryList, _conn);
            if (_il_filter != null && !string.IsNullOrEmpty(_il_filter.Where))
            {
                sql = sql + " WHERE " + _il_filter.Where;
            }

            //排序
            sql = sql + " Order By Items.Code asc ";
            // _pageIndex is zero-based: page 2 with size 20 gives "Limit 20 Offset 40", which is
            // rows 41 to 60 in code order.
            sql = sql + string.Format(" Limit {0} Offset {1} ", _pageSize, _pageIndex * _pageSize);

            SQLStatementData _il_data = new SQLStatementData();
            _il_data.SQL = sql;
            // With no filter, Parameters keeps whatever SQLStatementData sets by default.
            if (_il_filter != null)
            {
                _il_data.Parameters = _il_filter.Parameters;
            }

            return _il_data;
        }

        /// <summary>
        ///  1、Items表查询条件
        /// </summary>
        /// <param name="_queryList"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetItemFilter(List<ImportQuery> _queryList, DbConnection _conn)
        {
            // A null or empty query list yields null, so the callers add no WHERE clause and no
            // tenant restriction.
            if (_queryList == null || _queryList.Count == 0)
            {
                return null;
            }

            SQLFilterData _il_filter = new SQLFilterData();
            StringBuilder _il_swhere = new StringBuilder();

            // The tenant clause is added only when the logged-in TenantId is positive.
            if (AppCache.LoginData.TenantId > 0)
            {
                _il_filter.Parameters.Add(new SQLiteParameter("@TenantId", AppCache.LoginData.TenantId));
                _il_swhere.Append(" and Items.TenantId = @TenantId ");
            }

            #region 过滤条件
            // The counter is shared by all brand entries, so every brand value gets its own
            // parameter name (@BrandId0, @BrandId1 and so on), even across several brand entries.
            int _ll_brandIndex = 0;
            foreach (ImportQuery item in _queryList)
            {
                // Entries with an empty Code add nothing, and categories other than "brand" and
                // "class" are ignored.
                if (string.IsNullOrEmpty(item.Code))
                {
                    continue;
                }

                switch (item.Category)
                {
                    case "brand":
                        {
                            // Code holds brand ids joined by "','". For example, "3','7" splits
                            // into "3" and "7" and gives " and cast(Items.BrandId as varchar(20))
                            // in (@BrandId0,@BrandId1)"; the cast compares the id as text against
                            // the string parameters.
                            string[] _ll_brandIds = item.Code.Split(new string[] { "','" }, StringSplitOptions.None);
                            List<string> _ll_brandParams = new List<string>();
                            foreach (string _ll_brandId in _ll_brandIds)
                            {
                                string _ll_paramName = "@BrandId" + _ll_brandIndex++;
                                _il_filter.Parameters.Add(new SQLiteParameter(_ll_paramName, _ll_brandId));
                                _ll_brandParams.Add(_ll_paramName);
                            }
                            _il_swhere.AppendFormat(" and cast(Items.BrandId as varchar(20)) in ({0})",
                                string.Join(",", _ll_brandParams.ToArray()));
                        }
                        break;
                    case "class":
                        // A category entry also excludes items whose Code is 99999999 and items
                        // with Status 3, then matches Categories.Code, not the category id,
                        // against the selected value.
                        _il_swhere.Append(" AND Items.Code <> '99999999' AND Items.Status != 3");

                        _il_filter.Parameters.Add(new SQLiteParameter("@CategoryId", item.Code));
                        _il_swhere.Append(" and Categories.Code = @CategoryId ");

                        break;
                }
            }
            #endregion

            // Each clause starts with the four characters " and" or " AND", so Substring(4) drops
            // the first connector. For example, " and Items.TenantId = @TenantId  and …" becomes "
            // Items.TenantId = @TenantId  and …". An empty builder stays "", so no WHERE is added.
            string _il_swherefinal = _il_swhere.ToString();
            if (_il_swherefinal != "")
            {
                _il_swherefinal = _il_swherefinal.Substring(4);
            }
            _il_filter.Where = _il_swherefinal;

            return _il_filter;
        }

        /// <summary>
        ///  2、Items表SQL(统计)
        /// </summary>
        /// <param name="_queryList"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private string m_itemSQL02 = @"select 
                                        COUNT(Items.Id) as count
                                     from Items
                                     left join Brands on Items.BrandId = Brands.Id
                                     left join Categories on Items.CategoryId = Categories.Id";
        /// <summary>
        /// Count overload: it uses the same joins and the same filter as the page query but has no
        /// ORDER BY or LIMIT, so it returns one row whose only column is COUNT(Items.Id) over all
        /// matches.
        /// </summary>
        private SQLStatementData GetItemSQL(List<ImportQuery> _queryList, DbConnection _conn)
        {
            string sql = m_itemSQL02;
            SQLFilterData _il_filter = GetItemFilter(_queryList, _conn);
            if (_il_filter != null && !string.IsNullOrEmpty(_il_filter.Where))
            {
                sql = sql + " WHERE " + _il_filter.Where;
            }

            SQLStatementData _il_data = new SQLStatementData();
            _il_data.SQL = sql;
            if (_il_filter != null)
            {
                _il_data.Parameters = _il_filter.Parameters;
            }

            return _il_data;
        }

        public string ReadLocalTxt(string name)
        {
            // The folder for reply files comes from key TxtPath in section UserInfo of
            // Label_UserInfo.ini beside the executable, and name is appended after "/".
            string path = Application.StartupPath + "\\Label_UserInfo.ini";
            string PathInfo = SIIniFile.GetLocalSysParam("UserInfo", "TxtPath", string.Empty, path) + "/" + name;
            try
            {
                // A missing file shows a message box and returns null, and so does any read error;
                // the callers treat null the same as an empty file.
                if (File.Exists(PathInfo))
                {
                    using (StreamReader sr = new StreamReader(PathInfo, Encoding.UTF8))
                    {
                        string content = sr.ReadToEnd();
                        byte[] bytes = Encoding.UTF8.GetBytes(content);
                        return Encoding.UTF8.GetString(bytes);
                    }
                }
                else
                {
                    MessageBox.Show("文件不存在");
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        public bool HasFileUpdatedToday(string name)
        {
            string PathInfo = Application.StartupPath.ToString() + "/" + name;
            try
            {
                if (File.Exists(PathInfo))
                {
                    FileInfo fileInfo = new FileInfo(PathInfo);
                    // Compares only the short-date text of the last write time and of now, both in
                    // the current culture, so any write earlier on the same calendar day returns
                    // true. Unlike ReadLocalTxt, it looks in the executable's own folder, and a
                    // missing file or an error returns false.
                    var dateTime = fileInfo.LastWriteTime.ToString("d");
                    var dateTimeNow = System.DateTime.Now.ToString("d");
                    return dateTime == dateTimeNow ? true : false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Deserialization target for list replies in two shapes: TotalCount with Infos for
        /// purchase, adjustment and promotion files, and count with List for gather files; the pair
        /// a file does not use stays at its default.
        /// </summary>
        private class Pages<T>
        {
            public int TotalCount { get; set; }

            public List<T> Infos { get; set; }

            public List<T> List { get; set; }
            public int count { get; set; }
        }
    }
}
