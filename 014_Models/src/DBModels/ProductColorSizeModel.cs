using System;

namespace Models.DBModels
{
    //商品颜色尺码
    [Serializable]
    public class ProductColorSizeModel : t_bi_product_colorsize_list_Model
    {
        private string _colorname;
        public string colorname { get { return _colorname; } set { _colorname = value; RaisePropertyChanged("colorname"); } }

        private string _sizename;
        public string sizename { get { return _sizename; } set { _sizename = value; RaisePropertyChanged("sizename"); } }
    }

    //商品尺码
    [Serializable]
    public class ProductSizeModel : t_bi_product_size_Model
    {
    }
}
