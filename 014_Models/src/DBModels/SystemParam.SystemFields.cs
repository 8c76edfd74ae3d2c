namespace Models.DBModels
{
    using Models;

    /// <summary>
    /// 系统参数的字段部分：其余各部分的属性读写这些字段。
    /// </summary>
    public partial class SystemParam
    {
        private sys_store_Model B501TXRsyVL;
        private sys_user_Model OLF1Thw7ZZK;
        private bool IEu1T2CVEAO;
        private int system_playvoiceinterval, system_self_product_columncount, system_self_product_rowcount, system_video_index, xIQ1oqcKIUH;
        private string Acx1ooLRq2R, B721o87VFp9, BlQ1o1WNRDy, CnQ1Tl7NVjB, DlG126JHO20, DwC1oZl2MlO, Gu71TyOSIEG,
            HTv1TZiOpeo, HYq12EjY1QD, Hch1oTr9mun, Hms1TKoA2yI, IQx1wHL7N5u, IxQ1oICY7sH, K8I1TmkwIdl, MT912pl98Rs,
            MTZ1TfgNS1i, MnY1TWtcDKr, NIl1TEsqI41, NVN1oegaJ0T, Nff12qt04JK, OE91oWRuwnu, OqB1o7iRjh3, P3J1o5ou4EW,
            Pul1TofNkGA, QGQ1Tr6JoQ8, R5S1o3H0UUa, RgM1TtZLagf, S1S1oh6JqPI, T6a1ojZdmOF, TAQ1oi7fOt0, Tjv12IujNZs,
            U1B1onoupxS, Utn1o9Rd4Ku, WGG1TQe2uED, WIJ1TTHwhJ8, XKs121RFKc7, Y4F1TUafHkV, YCb1T0ZxBoS, YV01ovhbU4i,
            aTR1TLDhtAh, adR1oV48NuW, bV81TACSavn, bvQ1T5eZPTM, cGF1wmCewJ4, cGO1TbeXPPN, ciy1wz1awm6, cjm1wSMZPrX,
            csN1TzcxZLx, d0g12V9XFBc, da71TM5V9du, eXs1oD2RMpS, efR1oJvSi78, gBC1osylSR7, gaG1wfaxJSM, gsg12iS8sga,
            hot1TCgb81O, iDV1otXt8OJ, inr1oXIMxMK, j7y1T6wGjSX, k3I1TYJWZnX, kYs12uvsxUn, ka91ob5Ko7u, l7b1TRXgirI,
            m9I1T3eypOa, n2212jPcNRY, nSn1wgF3Zvb, nVR12PmtLZo, o4y1oYmd1QE, oDw1TvS54pX, oUl12nGadun, pdZ1TNmJihv,
            ps31oA1q91q, qII1oCi1hhT, qWo1TkAVhE9, qnk1oE6PFjb, r4B12FKon2M, rhw1TgtuqbR, s0T1TDP70nr, ssZ1TOkHpw9,
            tlk129hca4S, vBN1TSPJype, wEw1o0215Za, wFb1op9qXQq, wQx1oPmN2WV, wYT1oKKgq0i, xgw128o1YX4, xpP1TeHdUS3,
            yQA1oFblKwT, ycT1oMuQQqa;
        private string system_alipay_playamt, system_alipay_playvoice, system_allocation_order_need_receiv_sign_flag,
            system_autoinit_start_yzm, system_barcode_fuzzyquery, system_billno_rule, system_billnter_use,
            system_ccsaccount, system_ccscode, system_ccskey, system_cgbilldateupdate, system_color_size_screen,
            system_confirmbypfsellsorting, system_custorm_pfpricetype, system_datedatemeanwhile,
            system_delivery_price_adopted, system_disable_wpftablet_support, system_elecbarcode_notcalcmemberprice,
            system_favpay_onetimes_of_bill, system_fuzzy_query_para_new, system_hand_signin, system_ht_overstockpersale,
            system_inventory_stockflag, system_invoice, system_invoicememo1, system_invoicememo2, system_invoicememo3,
            system_labelprinter_signid, system_make_table_no_mode, system_manualdiscount_notpoint,
            system_manualdiscount_pointpercent, system_member_face_liveness, system_member_face_quality,
            system_not_showbarcode, system_nothandinputauthcode, system_notpopupmemberpay, system_notshow_total,
            system_onlinepay_not_removezero, system_optimize_addgoodsspeed, system_optimize_hwuniqueid,
            system_ordersign_opencustormsetwindowflag, system_ordersign_opensupsetwindowflag, system_pack_goods_flag,
            system_pfbilldateupdate, system_pos_salejustbyscanner, system_present_flag, system_present_item_in_duct,
            system_present_point, system_prnlabel_orderno_mode, system_prnlabel_sign_mode, system_prnlabelbypfsellsorting,
            system_prnpfsellsortingcloud, system_product_exceedinginprice, system_quantity_hand_over,
            system_receipt_memo1, system_receipt_memo2, system_receipt_memo3, system_register_bill_remark,
            system_register_status, system_rotated_angle, system_sale_price_less_inprice_flag,
            system_scan_repeat_barcode_tips, system_shopping_car_cache, system_showproduct_alltype_onlyshow,
            system_showproduct_fontblod, system_starteasyelec_mode, system_startnewlabel_mode, system_startthread_dev,
            system_store_name, system_table_no_end, system_table_no_filterstring, system_table_no_start,
            system_textmode_showbarcode, system_updateservertimeflag, system_use_hotsaleproduct_by_mach, system_video_dpi,
            system_vip_credit_model, system_vip_equal_phone, system_vip_password, system_wxmall_is_dadaps,
            system_wxmall_is_dadapsdefault, system_wxmall_sourceid, system_wxmall_stationid, system_wxmall_store_dacode,
            system_zm_mainproductsort;
    }
}
