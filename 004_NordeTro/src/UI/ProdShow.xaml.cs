using System.Linq;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using DralaLio;
using DralaLio.Entity;
using Models.DBModels;

namespace NordeTro.UI
{
    /// <summary>
    /// ProdShow.xaml 的交互逻辑：把商品图片登记到菜品识别库（商品识别模式）
    /// </summary>
    public partial class ProdShow : BaseWindow
    {
        public ProdShow()
        {
            InitializeComponent();
            this.Loaded += (s, e) => txtCode.Focus();
        }

        private void btnFile_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp";
            if (dlg.ShowDialog() == true)
            {
                txtFile.Text = dlg.FileName;
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            t_bi_product_Model product = DBBusiness.ProductBusiness.QueryProductByCode(txtCode.Text.Trim()).FirstOrDefault();
            if (product == null)
            {
                txtTips.Text = "商品不存在";
                return;
            }
            if (!System.IO.File.Exists(txtFile.Text))
            {
                txtTips.Text = "请选择商品图片";
                return;
            }
            dishBriefInfo brief = new dishBriefInfo();
            brief.id = product.productid;
            brief.name = product.name;
            dishAddResult result = ByDishDetectService.dishAdd(brief, txtFile.Text);
            txtTips.Text = string.IsNullOrWhiteSpace(result.cont_sign) ? "录入失败：" + result.error_msg : "录入成功：" + product.name;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
