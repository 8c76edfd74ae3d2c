/*
 * Shows a list of members as clickable cards and returns the one the user clicks. The caller
 * passes the list to the constructor, the cards are built when the window loads, and a click marks
 * that member selected, stores it in CurrentDetail and closes with DialogResult true. CloseCommand
 * closes without setting DialogResult.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Models;
using Models.DBModels;
using NordeTro.Commands;

namespace NordeTro.UI
{
    /// <summary>
    /// MemberSelect.xaml 的交互逻辑
    /// </summary>
    public partial class MemberSelect : BaseWindow
    {
        List<MemberInfoModel> memberList;
        /// <summary>
        /// Holds the clicked member once the window closes with DialogResult true; the caller reads
        /// it from here.
        /// </summary>
        public MemberInfoModel CurrentDetail;

        public DelegateCommand CloseCommand
        {
            get;
            set;
        }

        public MemberSelect(List<MemberInfoModel> list)
        {
            InitializeComponent();

            CloseCommand = new DelegateCommand(closeCommand);
            this.DataContext = this;
            memberList = list;
        }
        private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // One card per member, in list order; an empty list leaves the panel empty.
            foreach (MemberInfoModel obj in memberList)
            {
                UserControl usertemp = new UserControl();
                usertemp.Content = obj;
                // Each card draws its member through the memberTemplate resource, so the look is
                // defined in XAML.
                usertemp.ContentTemplate = (DataTemplate)(this.FindResource("memberTemplate"));
                usertemp.MouseLeftButtonUp += new MouseButtonEventHandler(BillItem_MouseLeftButtonUp);
                OrderPanel.Children.Add(usertemp);
            }            
        }
        private void BillItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clears the flag on any earlier pick so at most one member is marked IsSelected.
            if (CurrentDetail != null)
            {
                CurrentDetail.IsSelected = false;
            }
            // The card's Content is the member set while loading, so the cast gives back that same
            // object.
            CurrentDetail = (MemberInfoModel)((UserControl)sender).Content;
            if (CurrentDetail != null)
            {
                CurrentDetail.IsSelected = true;
                // A single click both selects and confirms; there is no separate OK step.
                OKClose();
            }
        }
        private void closeCommand(object obj)
        {
            this.Close();
        }
        private void OKClose()
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
