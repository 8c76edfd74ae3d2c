/*
 * Gives the product model a parameterless constructor with an empty body, so new instances keep
 * their field defaults.
 */
using System;

namespace Models.DBModels
{
    /// <summary>  
    /// 商品表  
    /// </summary> 
    [Serializable]
    public class t_bi_product_Model : NotificationObject
    {
        #region 构造函数
        
        public t_bi_product_Model()
		{
		}

		#endregion   
    }
}
