/*
 * Carries the outcome of a recognition call: an error code, an error message, an item count, the
 * public PluList field of YOYOAIItem entries, and a long identifier.
 */
using System.Collections.Generic;

namespace Models
{
   public class YOYOAIResult
    {
        private int _Code = 0;
        /// <summary>
        /// 错误码
        /// </summary>
       public int Code
       {
           get { return _Code; }
           set { _Code = value; }
       }

       private string _ErrorMessage;
       /// <summary>
       /// 错误信息
       /// </summary>
       public string ErrorMessage
       {
           get { return _ErrorMessage; }
           set { _ErrorMessage = value; }
       }

       /// <summary>
       /// PluTotal is stored separately from PluList, and nothing here keeps it equal to
       /// PluList.Count. PluList itself is null until assigned.
       /// </summary>
       private int _PluTotal = 0;
       /// <summary>
       /// 盘点条目数
       /// </summary>
       public int PluTotal
       {
           get { return _PluTotal; }
           set { _PluTotal = value; }
       }

       /// <summary>
       /// 条目类
       /// </summary>
       public List<YOYOAIItem> PluList;

       private long _IdentifyID;

       /// <summary>
       /// AI识别结算单编号(上传图片以后，云端返回的pluCode等)
       /// </summary>
       public long IdentifyID
       {
           get { return _IdentifyID; }
           set { _IdentifyID = value; }
       }
    }
}
