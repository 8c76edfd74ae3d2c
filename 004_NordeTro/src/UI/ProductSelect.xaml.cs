/*
 * Hosts the product selection dialog by handing the given product list, along with this window's
 * Close and OkClose methods, to a ProductSelectViewModel that serves as the DataContext and
 * decides how the dialog ends.
 */
using NordeTro.Commands;
using NordeTro.ViewModels;
using ComBusinessLayer;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using SeviceLayer.InterfaceService;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace NordeTro.UI
{
    /// <summary>
    /// ProductSelect.xaml 的交互逻辑
    /// </summary>
    public partial class ProductSelect : BaseWindow
    {
        public ProductSelect(List<t_bi_product_Model> list)
        {
            InitializeComponent();
            this.DataContext = new ProductSelectViewModel(this.Close, this.OkClose, list);
        }

    }
}
