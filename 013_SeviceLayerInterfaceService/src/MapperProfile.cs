/*
 * Registers AutoMapper mappings from database record models and DTOs onto two grid row types:
 * DataGridReceiptsList for document headers and DataGridProdutList for document lines. It also
 * adds a few record-to-record maps for labels and sales. Everything is set up in one lambda passed
 * to the static Mapper.Initialize, so the maps live in AutoMapper's global configuration rather
 * than in this Profile instance. InitMapperConfig has to run before any static Mapper.Map call
 * that relies on these maps. Members not named in a ForMember rule are filled by AutoMapper's
 * default matching of members with the same name.
 */
using AutoMapper;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Models.DBModels;
using Models.Favourable;
using Models.LabelModel;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// The class derives from Profile, but its maps are added only through the static
    /// InitMapperConfig below, not in a constructor.
    /// </summary>
    public class MapperProfile : Profile
    {
        /// <summary>
        /// Each source and destination pair gets one CreateMap, and a ForMember rule overrides the
        /// default same-name match for that one destination member only.
        /// </summary>
        public static void InitMapperConfig()
        {
            Mapper.Initialize(cfg =>
            {
                #region 收货单 

                // Stock-in headers map purely by member name, with no custom rules.
                cfg.CreateMap<t_cg_stockin_master_Model, DataGridReceiptsList>();

                cfg.CreateMap<t_mp_master_Model, DataGridReceiptsList>();
               
                // For stock-in lines, an empty colorid or sizeid is shown as the literal "条码条",
                // while null does not equal "" and passes through unchanged. qty feeds both
                // productweight and stockinqty, so a line with qty 5 gets 5 in each; birthdate
                // becomes productdate, and productcode is copied into printProductcode.
                cfg.CreateMap<t_cg_stockin_detail_Model, DataGridProdutList>().ForMember(a => a.printProductcode, opt => opt.MapFrom(src => src.productcode))
                    .ForMember(a => a.colorid, opt =>
                        opt.MapFrom(src => src.colorid == "" ? "条码条" : src.colorid))
                    .ForMember(a => a.sizeid, opt =>
                        opt.MapFrom(src => src.sizeid == "" ? "条码条" : src.sizeid))
                     .ForMember(a => a.productweight, opt =>
                        opt.MapFrom(src => src.qty))
                     .ForMember(a => a.productdate, opt =>
                        opt.MapFrom(src => src.birthdate))
                      .ForMember(a => a.stockinqty, opt =>
                        opt.MapFrom(src => src.qty));

                    // Only newsellprice is renamed, into sellprice; every other grid member is
                    // filled only where a source member has the same name.
                    cfg.CreateMap<t_mp_detail_Model, DataGridProdutList>().ForMember(a => a.printProductcode, opt => opt.MapFrom(src => src.productcode))
                    .ForMember(a => a.sellprice, opt =>
                        opt.MapFrom(src => src.newsellprice));
                #endregion

                #region 批发调整-- 自然已审核
                // The pt header maps by name. The sell header and line maps that follow copy
                // createname and createtime into signname and signtime and custname into supname.
                // On lines, orderedqty becomes pforderedqty and qty fills both productweight and
                // pfqty, with the same "条码条" substitution for an empty colour or size.
                cfg.CreateMap<t_mp_pt_master_Model, DataGridReceiptsList>();
                //单据头--单据尾
                cfg.CreateMap<t_pf_sell_master_Model, DataGridReceiptsList>()
                    .ForMember(a => a.signname, opt =>
                        opt.MapFrom(src => src.createname))
                    .ForMember(a => a.signtime, opt => opt.MapFrom(src => src.createtime))
                    .ForMember(a => a.supname, opt =>
                        opt.MapFrom(src => src.custname))
                    .ForMember(a => a.billno, opt =>
                        opt.MapFrom(src => src.billno))
                      .ForMember(a => a.billamt, opt =>
                        opt.MapFrom(src => src.billamt));

                //单据行
                cfg.CreateMap<t_pf_sell_detail_Model, DataGridProdutList>().ForMember(a => a.colorid, opt =>
                        opt.MapFrom(src => src.colorid == "" ? "条码条" : src.colorid))
                        .ForMember(a => a.sizeid, opt =>
                        opt.MapFrom(src => src.sizeid == "" ? "条码条" : src.sizeid))
                        .ForMember(a => a.productweight, opt =>
                        opt.MapFrom(src => src.qty))
                        .ForMember(a => a.printProductcode, opt =>
                        opt.MapFrom(src => src.productcode))
                        .ForMember(a=>a.pforderedqty,opt=>opt.MapFrom(src=>src.orderedqty))
                        .ForMember(a=>a.pfqty,opt=>opt.MapFrom(src=>src.qty));
#endregion

                #region 促销调价
                // Promotion lines put dcprice into promotionprice, so a line with dcprice 9.9
                // shows 9.9 as its promotion price.
                cfg.CreateMap<t_mp_pt_detail_Model, DataGridProdutList>()
                    .ForMember(a => a.promotionprice, opt => opt.MapFrom(src => src.dcprice))
                    .ForMember(a => a.printProductcode, opt => opt.MapFrom(src => src.productcode));

              #endregion

                #region 店内调拨

                // Allot and precheck headers both take createname and createtime as their sign
                // name and sign time.
                cfg.CreateMap<t_shop_allot_master_Model, DataGridReceiptsList>()
                    .ForMember(a => a.signname, opt =>
                        opt.MapFrom(src => src.createname))
                    .ForMember(a => a.signtime, opt =>
                        opt.MapFrom(src => src.createtime));

                //陈列预审
                cfg.CreateMap<t_kc_precheck_master_Model, DataGridReceiptsList>()
                    .ForMember(a => a.signname, opt =>
                        opt.MapFrom(src => src.createname))
                    .ForMember(a => a.signtime, opt =>
                    opt.MapFrom(src => src.createtime));

                // Precheck lines follow the stock-in line rules: an empty colour or size becomes
                // "条码条", qty fills both productweight and stockinqty, and birthdate becomes
                // productdate.
                cfg.CreateMap<t_kc_precheck_detail_Model, DataGridProdutList>()
                        .ForMember(a => a.colorid, opt =>
                            opt.MapFrom(src => src.colorid == "" ? "条码条" : src.colorid))
                        .ForMember(a => a.sizeid, opt =>
                            opt.MapFrom(src => src.sizeid == "" ? "条码条" : src.sizeid))
                        .ForMember(a => a.productweight, opt =>
                            opt.MapFrom(src => src.qty))
                        .ForMember(a => a.productdate, opt =>
                        opt.MapFrom(src => src.birthdate))
                         .ForMember(a => a.printProductcode, opt =>
                            opt.MapFrom(src => src.productcode))
                            .ForMember(a => a.stockinqty, opt =>
                        opt.MapFrom(src => src.qty));
                // Allot lines have no rule for productdate or stockinqty, so those are set only if
                // the source has members of the same name.
                cfg.CreateMap<t_shop_allot_detail_Model, DataGridProdutList>()
                        .ForMember(a => a.colorid, opt =>
                            opt.MapFrom(src => src.colorid == "" ? "条码条" : src.colorid))
                        .ForMember(a => a.sizeid, opt =>
                            opt.MapFrom(src => src.sizeid == "" ? "条码条" : src.sizeid))
                        .ForMember(a => a.productweight, opt =>
                            opt.MapFrom(src => src.qty))
                         .ForMember(a => a.printProductcode, opt =>
                            opt.MapFrom(src => src.productcode));
                    #endregion

                #region 标签打印
                // PaperData is stored as JSON text in Content via JsonTool.Serialize.
                cfg.CreateMap<LabelData, t_label_print_label_Model>().ForMember(a => a.Content, opt => opt.MapFrom(src => Microsoft.AjaxJsonEx.JsonTool.Serialize(src.PaperData)));
                // This reverse map has no rule that parses Content back into PaperData, so it
                // copies same-named members only.
                cfg.CreateMap<t_label_print_label_Model,LabelData>();
                #endregion

                #region 销售单报价 
                // Each sale record type is mapped in both directions by name matching alone, so a
                // member named differently on the two sides is left unset by the conversion.
                cfg.CreateMap<Models.DBModels.t_sale_due_detail_Model, t_sale_detail_Model>();
                cfg.CreateMap<Models.DBModels.t_sale_detail_Model, t_sale_due_detail_Model>();


                cfg.CreateMap<Models.DBModels.t_sale_due_payway_Model, t_sale_payway_Model>();
                cfg.CreateMap<Models.DBModels.t_sale_payway_Model, t_sale_due_payway_Model>();

                cfg.CreateMap<Models.DBModels.t_sale_due_master_Model, t_sale_master_Model>();
                cfg.CreateMap<Models.DBModels.t_sale_master_Model, t_sale_due_master_Model>();
               
                // Label queue info and product records also convert both ways by name alone.
                cfg.CreateMap<t_label_queue_info_Model, Models.DBModels.t_bi_product_Model>();
                cfg.CreateMap<Models.DBModels.t_bi_product_Model, t_label_queue_info_Model>();
                #endregion

                #region 折扣券
                // Discount coupon headers map onto the receipt grid by name.
                cfg.CreateMap<FavourableSaleMasterDto, DataGridReceiptsList>();

                // Coupon lines reuse the product grid: fno becomes productcode, fid becomes
                // productid, productnames becomes productname, name becomes fname and validend
                // becomes validdate, so each coupon appears as a product row.
                cfg.CreateMap<FavourableDetailDto, DataGridProdutList>()
                    .ForMember(a => a.productcode, opt =>
                        opt.MapFrom(src => src.fno))
                    .ForMember(a => a.productname, opt =>
                        opt.MapFrom(src => src.productnames))
                    .ForMember(a => a.fname, opt =>
                        opt.MapFrom(src => src.name))
                    .ForMember(a => a.validdate, opt =>
                        opt.MapFrom(src => src.validend))
                    .ForMember(a => a.productid, opt =>
                        opt.MapFrom(src => src.fid));
                #endregion
              
            });
        }
    }
}
