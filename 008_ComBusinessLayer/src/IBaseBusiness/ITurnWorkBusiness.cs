/*
 * Declares how half-draw records are saved, listed for upload, and then flagged as uploaded.
 */
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
   public interface ITurnWorkBusiness
    {
        int InsertGetMoneyRec(t_halfdraw_flow_Model model);

        List<T> GetUploadHalfDraw<T>();

        void UpdateHalfDrawUpflag(string list);
    }
}
