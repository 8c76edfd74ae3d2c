/*
 * Composes a three-pane picker: a Navigator fills the left panel, a RichSelectList of candidates
 * fills the upper right panel, and a RichSelectCheckedList of chosen items fills the lower right
 * panel. Pressing add in the candidate list hands the grid's selected rows to the chosen list. The
 * chosen list's AfterAdd and AfterRemove callbacks pass the affected items back so the candidate
 * list can update those rows' status. Filter queries go straight to the Navigator. Each size
 * change splits the right area between the two lists and reapplies StructBlockStyle to all three
 * children before refreshing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.Navigate;
namespace Microsoft.WinControls.Composite.RichSelect
{
    public partial class RichSelect : UserControl
    {
        #region variable
        //右边上下面板
        public Navigator Navigator;
        public RichSelectList List;
        public RichSelectCheckedList CheckedList;

        // 数据项变化事件
        public EventHandler DataChanged;

        /// <summary>
        /// One config object is shared by all three children, because RefreshFace assigns this same
        /// instance to each. A replacement set through StructBlockStyle only reaches them at the
        /// next RefreshFace.
        /// </summary>
        BlockConfigBase m_structBlockStyle = new BlockConfigBase();

        Color m_navigatorBackColor = Color.WhiteSmoke;
        #endregion

        #region Proerty

        /// <summary>
        /// 数据展示区域风格
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockConfigBase StructBlockStyle
        {
            get { return this.m_structBlockStyle; }
            set { this.m_structBlockStyle = value; }
        }

        #endregion


        /// <summary>
        ///有多选功能的流程树
        /// </summary>
        public RichSelect()
        {
            // Must run before CreateFace, which adds the children to the panels created here.
            // Setting Size inside it also raises OnSizeChanged before any child exists, which is
            // why RefreshFace checks Navigator for null.
            InitializeComponent();

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            CreateFace();
        }

        public RichSelect(EventHandler _dataChangedHandler)
        {
            InitializeComponent();

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Assigned before CreateFace; the chosen-items list forwards to DataChanged as it is
            // at the time of each change, so a handler set later through the field also reaches it.
            this.DataChanged = _dataChangedHandler;
            CreateFace();
        }

        #region private function

        void list_addClick(object sender, EventArgs e)
        {
            // Rows selected in the candidate grid are handed to the chosen list, which reports
            // additions through AfterAdd, handled by checkedList_afterAdd.
            var rows = List.Grid.GetSelectedList<object>(false, true);

            CheckedList.AddItems<object>(rows);
        }

        void checkedList_afterAdd(object sender, EventArgs e)
        {
            // The chosen list passes the affected items as sender rather than itself. Any other
            // sender type becomes null here and is passed on as null.
            List<object> items = sender as List<object>;
            // False after an add and true after a remove let the candidate list update the same
            // rows in both directions.
            List.RefreshRowsStatus(items, false);
        }

        void checkedList_afterRemove(object sender, EventArgs e)
        {
            List<object> items = sender as List<object>;
            List.RefreshRowsStatus(items, true);
        }
        #endregion

        #region interface
        public List<Object> GetFilter()
        {
            // ClearFilter and GetFilterSummary below forward to the Navigator in the same way.
            return Navigator.GetFilter();
        }

        public void ClearFilter()
        {
            Navigator.ClearFilter();
        }

        public string GetFilterSummary()
        {
            return Navigator.GetFilterSummary();
        }
        #endregion

        #region events
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            RefreshFace();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        #endregion

        #region face

        void CreateFace()
        {
            // The chained assignment stores each child in its public field and a local at once.
            // RefreshFace only checks Navigator before using all three children, so nothing
            // between these assignments may trigger it.
            Navigator navigator = Navigator = new Navigator();
            navigator.Dock = DockStyle.Fill;
            this.areaLeft.Controls.Add(navigator);

            RichSelectList lstTop = List = new RichSelectList();
            lstTop.Dock = DockStyle.Fill;
            RichSelectList lsttop = lstTop;
            lsttop.lblTitle.OffsetY = -2;
            lsttop.AddClick = new System.EventHandler(list_addClick);
            this.areaRight_top.Controls.Add(List);

            // The handler is passed both to the constructor and through the field. It forwards to
            // the current DataChanged, which may still be null at this point.
            EventHandler forwardDataChanged = (s, e) => { if (DataChanged != null) DataChanged(s, e); };
            RichSelectCheckedList checkedList = CheckedList = new RichSelectCheckedList(forwardDataChanged);
            checkedList.Dock = DockStyle.Fill;
            checkedList.lblTitle.OffsetY = -2;
            checkedList.AfterAdd = new EventHandler(checkedList_afterAdd);
            checkedList.AfterRemove = new EventHandler(checkedList_afterRemove);
            checkedList.DataChanged = forwardDataChanged;
            this.areaRight_bottom.Controls.Add(checkedList);

            // Sizes and styles the new children once, since the OnSizeChanged raised during
            // InitializeComponent ran before they existed.
            RefreshFace();
        }

        /// <summary>
        /// 刷新视图
        /// </summary>
        void RefreshFace()
        {

            // Example: areaRight 582 high gives 291 to the top panel. The bottom panel is docked
            // Fill, so its height becomes what remains below the top panel and the 3-pixel
            // splitter, 288, whatever the next line sets.
            areaRight_top.Height = areaRight.Height / 2;
            areaRight_bottom.Height = areaRight.Height / 2;

            if (Navigator != null)
            {
                Navigator navigator = Navigator;
                navigator.Config = this.StructBlockStyle;
                navigator.RefreshFace(false, false); //默认不需要每次都初始化数据，基于初始数据列刷新
                
                RichSelectList lstTop = List;
                lstTop.Config = this.StructBlockStyle;
                lstTop.RefreshFace(false, true);

                RichSelectCheckedList checkedList = CheckedList;
                checkedList.Config = this.StructBlockStyle;
                checkedList.RefreshFace(false, true);
            }
        }
        #endregion
    }
}
