/*
 * Declares downloads of product, deputy product and advert images from model lists, deletion of
 * all stored advert and invite advert images, and a download that maps a source string to a
 * returned string.
 */
using System.Collections.Generic;
using Models.DBModels;
using Models.DtoModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IimgBusiness
    {
       void DownProductImage(List<t_bi_product_Model> list);
        void DownDeputyProductImage(List<t_bi_product_Model> list);

        void DeleteAllAdvertImage();
        void DeleteAllInviteAdvertImage();

        void DownAdvertImage(List<t_bi_advert_material_Model> list);

        void DownBYAndInviteAdvertImage(List<string> BYlist, List<inviteimagesDto> inviteimages);

        /// <summary>
        /// Takes the same input as DownAdvertImage, plus a target directory path.
        /// </summary>
        void DownAdvertImageSpec(List<t_bi_advert_material_Model> list,string DerectPath);

        /// <summary>
        /// 下载自货信息的大图
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
         string DownSelfProductOrgImage(string source);

    }
}
