/*
 * Hosts a label-design surface: a WinForms control that holds designer elements as child controls,
 * draws a scaled background image and a dashed rubber-band rectangle, and turns mouse,
 * drag-and-drop and context-menu input into selecting, moving, resizing, aligning, copying,
 * pasting and deleting those elements. Mouse input runs through DragWorkMode: OnMouseDown
 * schedules a delayed switch to rubber-band catching, OnMouseMove moves elements or redraws, and
 * OnMouseUp finishes the work and resets state through ClearMouseWorkStatus. Drag-and-drop from
 * toolbar buttons creates elements, while dragging an element's anchor resizes that element. Most
 * editing methods end in SyncToConfig, which rebuilds PaperData.ElementList from the child
 * controls and raises the designer's AfterDataChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Extensions;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 标签画板类
    /// </summary>
    public partial class Paper : DesignerElementBase
    {
        #region Propreties

        /// <summary>
        /// 画板偏移量
        /// </summary>
        private int Offset
        {
            // InitFace places the paper at this value from the left and one pixel less from the
            // top.
            get { return DesignerEnvironment.PaperOfffset; }
        }

        /// <summary>
        /// Replaced wholesale by InitFace and ShowData; the setter accepts null, and InitFace
        /// substitutes a new PaperData in that case.
        /// </summary>
        PaperData m_paperConfig = new PaperData();
        /// <summary>
        /// 标签画板数据配置
        /// </summary>
        [Browsable(false)]
        public PaperData PaperData
        {
            get { return m_paperConfig; }
            set { m_paperConfig = value; }
        }

        /// <summary>
        /// 是否处于多选焦点状态
        /// </summary>
        internal bool IsMutilFocused
        {
            get
            {
                // Counts focused elements among the child controls and stops at the second one, so
                // the result is true for two or more and false for zero or one; anchors and the
                // helper button fail the type test and are skipped.
                int counter = 0;
                foreach (object o in this.Controls)
                {
                    DesignerElementBase item = o as DesignerElementBase;
                    if (item != null && item.IsFocused)
                    {
                        counter++;
                        if (counter > 1)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 判断是否处于禁用状态
        /// </summary>
        internal bool IsDisableContent
        {
            get
            {
                // True as soon as any child control is disabled, which covers the helper button
                // and anchors as well as elements; SetContentEnable(false) during a multi-element
                // move makes this true until ClearMouseWorkStatus re-enables them.
                foreach (object o in this.Controls)
                {
                    if (!((Control)o).Enabled)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Holds references to the elements focused at the time of Copy, not clones; Paste clones
        /// them through ElementAssistor.CopyElement, so it uses their positions and sizes as they
        /// are at paste time.
        /// </summary>
        List<DesignerElementBase> m_copyList = new List<DesignerElementBase>();
        /// <summary>
        /// 要被复制的所有元素列表 
        /// </summary>
        public List<DesignerElementBase> CopyList
        {
            get { return m_copyList; }
            set { m_copyList = value; }
        }

        public DragWorkMode m_dragWorkMode;
        /// <summary>
        /// 拖动组件工作状态
        /// </summary>
        public DragWorkMode DragWorkMode
        {
            set { m_dragWorkMode = value; }
            get { return m_dragWorkMode; }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Set during drag-and-drop by SetCurrentObjects; curObject refers to whichever of
        /// curButton or curAnchor the dragged data held, and paper_dragDrop dispatches on its
        /// runtime type.
        /// </summary>
        ToolStripButton curButton = null;
        DesignerAnchor curAnchor = null;
        object curObject = null;
        /// <summary>
        /// Last mouse position already applied in a multi-element move; Point.Empty means no move
        /// step has happened yet, so MoveElements starts from the mouse-down position.
        /// </summary>
        Point m_previousMovePosition = Point.Empty;

        /// <summary>
        /// False from OnMouseDown until OnMouseUp sets it back; StartCatch reads it 250 ms after
        /// the press to decide whether the button was held long enough to start rubber-band
        /// selection.
        /// </summary>
        bool m_isDisposeMouse = true;

        /// <summary>
        /// Arguments of the last mouse-down, so a paste from the context menu places copies
        /// relative to the point where the menu was opened; cleared after any menu item click.
        /// </summary>
        MouseEventArgs m_mouseArgs = null;


        /// <summary>
        /// Corners of the rubber-band rectangle in client coordinates; ClearMouseWorkStatus resets
        /// the move position to Point.Empty, which stops OnPaint from drawing the rectangle.
        /// </summary>
        Point m_mouseDownPosition = new Point();
        Point m_mouseMovePosition = new Point();

        /// <summary>
        /// Set while CatchElements changes the selection so OnPaint skips its work until that is
        /// done.
        /// </summary>
        bool m_isProcessing = false;

        /// <summary>
        /// Starts at 99999 on every side so it differs from ordinary margins; together with the
        /// null m_backPaintImage it makes GetBackgroundImage build the scaled image on first use.
        /// </summary>
        Padding m_lastBackgroundPadding = new Padding(99999);

        /// <summary>
        /// Cache for GetBackgroundImage: the source image last scaled, its scaled result, and the
        /// area it was scaled to.
        /// </summary>
        Image m_backImage = null;
        Image m_backPaintImage = null;
        Size m_lastBackgroundSize = Size.Empty;
        #endregion

        #region Constructed
        /// <summary>
        /// 构造方法
        /// </summary>
        public Paper(LabelDesigner _designer)
            : base(_designer)
        {
            // The designer setup runs before FocusAnchors and the styles; both constructors repeat
            // the same three steps and must be changed together. Double buffering keeps the
            // per-move Refresh calls for the rubber band and cross pointer from flickering, and
            // ResizeRedraw repaints everything so the scaled background follows a new size.
            InitializeComponent();
            FocusAnchors = "r,rb,b";
            this.SetStyle(ControlStyles.ResizeRedraw |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public Paper()
        {
            // Same setup as the constructor above, without passing a LabelDesigner to the base
            // class.
            InitializeComponent();
            FocusAnchors = "r,rb,b";
            this.SetStyle(ControlStyles.ResizeRedraw |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Accepts the drag only when it carries a toolbar item or an anchor whose parent is this
        /// paper; other data, such as an element dragged by StartOneDrag, leaves the effect unset
        /// here. Old work state is cleared before the current button or anchor is recorded.
        /// </summary>
        private void paper_dragEnter(object sender, DragEventArgs e)
        {
            if (IsToolbarButton(e) ||
                 IsPaperAnchor(e))
            {
                ClearMouseWorkStatus();
                SetCurrentObjects(e);
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Only anchor drags get feedback: the designer's cross pointer follows the mouse, shifted
        /// by GetCrossPointerOffset so it lines up with the edge being dragged, and Refresh
        /// repaints on every move.
        /// </summary>
        private void paper_dragOver(object sender, DragEventArgs e)
        {
            if (curObject != null && curObject is DesignerAnchor)
            {
                DesignerAnchor anchor = curObject as DesignerAnchor;
                Designer.ShowCrossPointer(anchor);
                OffsetData offset = GetCrossPointerOffset(curObject as DesignerAnchor);
                Designer.SetCrossPointerLocation(e, offset);
                this.Refresh();
            }
        }

        private void paper_dragDrop(object sender, DragEventArgs e)
        {
            if (curObject == null)
            {
                return;
            }

            // Dispatches on the exact runtime type name, so a toolbar button creates a new element
            // at the drop point and an anchor resizes its linked element; a subclass of either
            // type falls through to default and nothing changes.
            string type_Name = curObject.GetType().Name;
            switch (type_Name)
            {
                case "ToolStripButton":
                    CreateElement(e);
                    break;
                case "DesignerAnchor":
                    ResetElementSize(e);
                    break;
                default:
                    break;
            }

            // State is reset whatever the outcome, and the paper takes focus so keyboard editing
            // continues on it.
            ClearMouseWorkStatus();
            this.Focus();
            this.DragWorkMode = DragWorkMode.None;
        }


        private void paper_dragLeave(object sender, EventArgs e)
        {
            // Only a toolbar-button drag is cancelled when the mouse leaves; an anchor drag keeps
            // curAnchor and the current mode.
            if (curButton != null)
            {
                ClearMouseWorkStatus();
            }
        }

        private void contextMenu_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches on the Name values set in InitializeComponent, so renaming a menu item
            // there requires changing the matching case. Paste receives the last mouse-down
            // arguments, which places the copies at the click point.
            switch (e.ClickedItem.Name)
            {
                case "miSelectAll":
                    SelectAll();
                    break;
                case "miCopy":
                    Copy();
                    break;
                case "miPaste":
                    Paste(m_mouseArgs);
                    break;
                case "delete":
                    DeleteSelectedItems();
                    break;
                default:
                    break;
            }

            // Cleared so a later paste does not reuse a stale click position.
            m_mouseArgs = null;
        }

        private void contextMenu_visibleChanged(object sender, EventArgs e)
        {
            // Recomputed whenever the menu shows or hides: Paste is enabled whenever a copy list
            // exists, even an empty one, and Copy only when at least one element is focused.
            miPaste.Enabled = m_copyList != null;
            miCopy.Enabled = IsExistFocused();
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.AllowDrop = true;
            this.BackgroundImageLayout = ImageLayout.Center;

            // KeyPreview lets the parent form see key presses before the focused child control,
            // such as the helper button, handles them.
            if (this.ParentForm != null)
            {
                this.ParentForm.KeyPreview = true;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Moving focus to the 1x1 helper button takes it away from any element. A left-click
            // selects the paper itself by hiding element anchors and showing its own; a
            // right-click keeps the current selection so the context menu acts on it.
            assistorButton.Focus();
            m_mouseArgs = e;
            Designer.HideCrossPointer();

            if (e.Button == MouseButtons.Left)
            {
                HideContentAnchors();
                ShowAnchors(true);
            }

            // Marks the button as held; StartCatch runs after 250 ms through UIAssistor.AsyncCall,
            // which is given the method name as a string, and switches to rubber-band mode only if
            // OnMouseUp has not happened by then. A quick click therefore never starts a catch.
            m_mouseDownPosition = new Point(e.X, e.Y);
            m_isDisposeMouse = false;

            UIAssistor.AsyncCall(this, "StartCatch", new object[] { e }, 250);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // With DragWorkMode None, moves are ignored. In CatchElements mode only the move point
            // is updated and Refresh redraws the dashed rectangle; in MoveMutil mode the focused
            // elements follow the mouse as well.
            if (DragWorkMode != DragWorkMode.None)
            {
                m_mouseMovePosition = new Point(e.X, e.Y);

                if (DragWorkMode == DragWorkMode.MoveMutil)
                {
                    MoveElements(e);
                }

                this.Refresh();
            }
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A finished rubber band selects the elements it touches and raises the paper's own
            // AfterDataChanged; any other release raises the designer's event instead.
            // ClearMouseWorkStatus then resets the mode, and Refresh removes the rectangle.
            m_isDisposeMouse = true;

            if (DragWorkMode == DragWorkMode.CatchElements)
            {
                CatchElements();

                if (AfterDataChanged != null)
                {
                    AfterDataChanged.Invoke(this, null);
                }
            }
            else if (Designer.AfterDataChanged != null)
            {
                Designer.AfterDataChanged.Invoke(this, null);
            }

            ClearMouseWorkStatus();
            this.Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;


            // Fills the clip area with BackColor, then draws the background image scaled to the
            // area inside its margin, placed at the left and top margin.
            SolidBrush b = new SolidBrush(this.BackColor);
            g.FillRectangle(b, e.ClipRectangle);

            if (this.PaperData.Background.Image != null)
            {
                Padding margin = this.PaperData.Background.Margin;
                int offsetX = margin.Left;
                int offsetY = margin.Top;
                Image backGround = GetBackgroundImage();

                g.DrawImage(backGround, offsetX, offsetY);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            // Skips painting while CatchElements is changing the selection.
            if (m_isProcessing)
            {
                return;
            }

            base.OnPaint(e);
            Graphics g = e.Graphics;

            // 画矩形框
            if (DragWorkMode == DragWorkMode.CatchElements && m_mouseDownPosition != Point.Empty && m_mouseMovePosition != Point.Empty)
            {
                // The rectangle is drawn only when both corners are set; the two points may be in
                // any order because each line joins one corner to a shared coordinate of the
                // other. The dash pattern of one unit on and one unit off gives a dotted outline.
                Pen p = new Pen(Color.Black);
                p.DashPattern = new float[] { 1f, 1f };

                Point p1 = m_mouseDownPosition;
                Point p2 = m_mouseMovePosition;
                g.DrawLine(p, p1.X, p1.Y, p1.X, p2.Y);
                g.DrawLine(p, p1.X, p1.Y, p2.X, p1.Y);
                g.DrawLine(p, p2.X, p2.Y, p1.X, p2.Y);
                g.DrawLine(p, p2.X, p2.Y, p2.X, p1.Y);
            }
        }

        #endregion

        #region Public Methodes

        /// <summary>
        /// 将焦点交给辅助按钮，目的是为了让绘图模块焦点消失
        /// </summary>
        internal void SetAssistFoucs()
        {
            // Focuses the helper button now and again after 500 ms through an asynchronous call,
            // so focus ends on the button even if it moved elsewhere during that delay.
            assistorButton.Focus();
            UIAssistor.AsyncCall(assistorButton, "Focus", null, 500);
        }

        /// <summary>
        /// 加载标签所有数据
        /// </summary>
        /// <param name="_paperData">标签配置</param>
        public void ShowData(PaperData _paperData)
        {
            // InitFace runs first so a null argument still yields a usable PaperData; each
            // configured element is then created in list order with its anchors hidden, so nothing
            // starts selected.
            InitFace(_paperData);

            if (_paperData != null && _paperData.ElementList != null && _paperData.ElementList.Count > 0)
            {
                for (int i = 0; i < _paperData.ElementList.Count; i++)
                {
                    DesignerElementConfig elementConfig = _paperData.ElementList[i];                                               
                    CreateElement(elementConfig).HideAnchors();
                }
            }
        }

        /// <summary>
        /// 初始化画板界面
        /// </summary>
        /// <param name="_cfg">标签配置</param>
        internal void InitFace(PaperData _cfg = null)
        {
            // 画板
            this.PaperData = _cfg;

            // A null configuration is replaced by a new PaperData, which both the property and the
            // local then use for the size. With an Offset of 20 the paper lands at Left 20, Top
            // 19.
            if (this.PaperData == null)
            {
                _cfg = this.PaperData = new PaperData();
            }


            this.Top = Offset - 1;
            this.Left = Offset;
            this.Width = _cfg.Width;
            this.Height = _cfg.Height;
            this.BackColor = Color.White;
        }


        /// <summary>
        /// 开始元素的拖动工作状态
        /// </summary>
        /// <param name="_src">拖动源对象.</param>
        internal void StartMouseWorkStatus(DesignerElementBase _src)
        {
            // Called with the element under the mouse. If that element is part of a
            // multi-selection, all focused elements move together through OnMouseMove and the
            // content stays disabled until ClearMouseWorkStatus. Otherwise the element becomes the
            // selection and a real drag-and-drop starts after 150 ms, but only if DragWorkMode is
            // still MoveOne then, so a short click does not start dragging.
            if (_src.IsFocused && IsMutilFocused)
            {
                this.DragWorkMode = DragWorkMode.MoveMutil;
                SetContentEnable(false);
            }
            else
            {
                if (!_src.IsFocused)
                {
                    SetElementFocus(_src);
                }

                this.DragWorkMode = DragWorkMode.MoveOne;
                UIAssistor.AsyncCall(this, "StartOneDrag", new object[] { _src }, 150);
            }

            this.Cursor = Cursors.SizeAll;
        }

        internal void SetMouseDownPosition(Point _screenPoint)
        {
            // Stores the press point in paper coordinates so MoveElements can measure the first
            // mouse-move step from it.
            m_mouseDownPosition = this.PointToClient(_screenPoint);
        }

        /// <summary>
        /// 设置本元素里的设计元素和锚点是否可用
        /// </summary>
        /// <param name="_val">是否可用</param>
        internal void SetContentEnable(bool _val)
        {
            // Touches only elements and anchors; the helper button keeps its state.
            foreach (Control control in this.Controls)
            {
                if (control is DesignerElementBase || control is DesignerAnchor)
                {
                    control.Enabled = _val;
                }
            }
        }

        /// <summary>
        /// 设置某元素的焦点
        /// </summary>
        /// <param name="_element">被设置焦点的元素.</param>
        internal void SetElementFocus(DesignerElementBase _element)
        {
            // The element shows its anchors first. For a child element the paper's own anchors are
            // hidden, and other elements lose theirs unless Ctrl is held, which adds to the
            // selection; for the paper itself all element anchors are hidden.
            _element.ShowAnchors(true);

            if (_element != this)
            {
                HideAnchors();

                if ((ModifierKeys & (Keys.Control)) != Keys.Control)
                {
                    HideContentAnchors(_element);
                }
            }
            else
            {
                HideContentAnchors();
            }
        }

        internal void ResetElementSize(DragEventArgs e)
        {
            if (curAnchor != null)
            {
                DesignerAnchor anchor = curAnchor;
                // The anchor's AnchorData direction is searched for the words top, bottom, left
                // and right, so a direction containing two of them changes both axes.
                string dictrction = (anchor.Tag as AnchorData).Dictrection;

                DesignerElementBase element = anchor.LinkElement as DesignerElementBase;
                // selfPoint is the screen position where the anchor was grabbed: its location plus
                // the mouse offset inside it. The drop point minus that gives the size change,
                // e.g. grabbing a bottom-right anchor and dropping it 20 px right and 10 px down
                // adds 20 to Width and 10 to Height.
                Point selfPoint = anchor.Parent.PointToScreen(new Point(anchor.Left + anchor.MouseOffset.OffsetX,
                                                                        anchor.Top + anchor.MouseOffset.OffsetY));

                int w_detal = e.X - selfPoint.X;
                int h_detal = e.Y - selfPoint.Y;

                Point screenPoint = this.Designer.GetCrossPointerScreenPoint();
                Point clientPoint = this.PointToClient(screenPoint);

                Point dstPoint = this.PointToClient(new Point(e.X, e.Y));

                // For top and left edges the element's edge moves to the cross pointer's position
                // in paper coordinates, and the size shrinks by the delta; dropping a top anchor
                // 15 px higher gives a delta of -15 and a Height 15 larger.
                if (dictrction.IndexOf("top") >= 0)
                {
                    element.Top = clientPoint.Y;
                }

                if (dictrction.IndexOf("left") >= 0)
                {
                    element.Left = clientPoint.X;
                }

                if (dictrction.IndexOf("top") >= 0)  // Top
                {
                    element.Height -= h_detal;
                }

                if (dictrction.IndexOf("bottom") >= 0)  // bottom
                {
                    element.Height += h_detal;
                }

                if (dictrction.IndexOf("left") >= 0)  // Left
                {
                    element.Width -= w_detal;
                }

                if (dictrction.IndexOf("right") >= 0)  // Right
                {
                    element.Width += w_detal;
                }

                // After the size change the anchors follow, the element is brought to the front,
                // the configuration is synced and the element's picture is rebuilt.
                element.RefreshAnchors();
                element.BringToFront();

                Designer.HideCrossPointer();
                SyncToConfig();
                ElementAssistor.ResetElementPicture(element);
            }
        }

        /// <summary>
        /// 重新设定锚点
        /// </summary>
        internal void ResetAnchors()
        {
            // Refreshes the paper's anchors first, then those of every element, focused or not.
            RefreshAnchors();

            foreach (object o in this.Controls)
            {
                if (o is DesignerElementBase)
                {
                    ((DesignerElementBase)o).RefreshAnchors();
                }
            }
        }

        /// <summary>
        /// 复位移动/拖动状态
        /// </summary>
        internal void ClearMouseWorkStatus()
        {
            // Returns to DragWorkMode None, forgets the move points and dragged objects, and
            // re-enables the paper, which StartOneDrag disables, and its content, which a
            // multi-move disables. The down position is kept. The designer's own work state is
            // reset last.
            this.DragWorkMode = Common.DragWorkMode.None;
            m_mouseMovePosition = Point.Empty;
            m_previousMovePosition = Point.Empty;
            curButton = null;
            curAnchor = null;
            curObject = null;
            this.Enabled = true;
            SetContentEnable(true);
            this.Cursor = Cursors.Default;
            SetContentEnable(true);
            Designer.ClearMouseWorkStatus();
        }

        /// <summary>
        /// 按键盘方向按键，向着所需的方向移动的下一位置
        /// </summary>
        internal void MoveElements(string _direction)
        {
            // Each focused element moves one pixel; a step that would push its edge past the paper
            // is skipped for that element only, so elements can fall out of alignment at the
            // border. Anchors and the configuration are refreshed once after the loop.
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null && item.IsFocused)
                {
                    switch (_direction)
                    {
                        case "left":
                            if (item.Left > 0)
                            {
                                item.Left--;
                            }
                            break;
                        case "right":
                            if (item.Left + item.Width < this.Width)
                            {
                                item.Left++;
                            }
                            break;
                        case "up":
                            if (item.Top > 0)
                            {
                                item.Top--;
                            }
                            break;
                        case "down":
                            if (item.Top + item.Height < this.Height)
                            {
                                item.Top++;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            RefreshContentAnchors();
            SyncToConfig();
        }

        /// <summary>
        /// 根据鼠标拖动移动元素
        /// </summary>
        internal void MoveElements(MouseEventArgs e)
        {
            // The first step after the press measures from the mouse-down point and later steps
            // from the previous move, so each call applies only the increment: pressing at (50,
            // 50) and moving to (55, 48) shifts every focused element 5 right and 2 up. The
            // configuration is synced on every step.
            if (m_previousMovePosition == Point.Empty)
            {
                m_previousMovePosition = m_mouseDownPosition;
            }

            Point prePoint = m_previousMovePosition;
            OffsetData offset = new OffsetData();
            offset.OffsetX = e.X - prePoint.X;
            offset.OffsetY = e.Y - prePoint.Y;

            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null && item.IsFocused)
                {
                    item.Top += offset.OffsetY;
                    item.Left += offset.OffsetX;
                    item.RefreshAnchors();
                }
            }

            m_previousMovePosition = new Point(e.X, e.Y);
            SyncToConfig();
        }

        /// <summary>
        /// 设置元素的对齐方式
        /// </summary>
        /// <param name="_direction">对齐方向</param>
        internal void SetAlign(AlignDirection _direction)
        {
            // The reference is the focused element with the lowest ClickIndex. Bottom and Right
            // align far edges: with the reference at Top 20 and Height 30, an element 10 high gets
            // Top 40. The reference itself is also visited and stays in place.
            DesignerElementBase firstElement = GetFirstFocusElement();
            
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item == null || !item.IsFocused)
                {
                    continue;
                }

                switch (_direction)
                {
                    case AlignDirection.Top:
                        item.Top = firstElement.Top;
                        break;
                    case AlignDirection.Bottom:
                        item.Top = firstElement.Top + firstElement.Height - item.Height;
                        break;
                    case AlignDirection.Left:
                        item.Left = firstElement.Left;
                        break;
                    case AlignDirection.Right:
                        item.Left = firstElement.Left + firstElement.Width - item.Width;
                        break;
                    default:
                        break;
                }

                item.RefreshAnchors();
            }

            SyncToConfig();
        }


        /// <summary>
        /// Each side is clamped to at least 25 pixels, so ResetSize(10, 300) gives 25 by 300; the
        /// anchors and configuration then follow.
        /// </summary>
        internal void ResetSize(int _w, int _h)
        {
            // 限制所能达到的最小尺寸
            this.Width = _w >= 25 ? _w : 25;
            this.Height = _h >= 25 ? _h : 25;
            RefreshAnchors();
            SyncToConfig();

        }

        /// <summary>
        /// 向指定的方向调节尺寸
        /// </summary>
        /// <param name="_direction">调节方向</param>
        internal void ResetSize(string _direction)
        {
            // When the paper itself is focused it resizes alone: left and up shrink it while above
            // 50, so it stops at 50, and right and down grow it while it stays at least one pixel
            // inside its parent. This branch refreshes only the anchors and does not sync the
            // configuration.
            if (IsFocused)
            {
                // 调节自己的尺寸
                switch (_direction)
                {
                    case "left":
                        if (this.Width > 50)
                        {
                            this.Width--;
                        }
                        break;
                    case "right":
                        if (this.Left + this.Width + 1 < this.Parent.Width)
                        {
                            this.Width++;
                        }
                        break;
                    case "up":
                        if (this.Height > 50)
                        {
                            this.Height--;
                        }
                        break;
                    case "down":
                        if (this.Top + this.Height + 1 < this.Parent.Height)
                        {
                            this.Height++;
                        }
                        break;
                    default:
                        break;
                }

                RefreshAnchors();
            }
            else
            {
                // 调节所有焦点元素的尺寸
                foreach (object o in this.Controls)
                {
                    // Otherwise every focused element changes by one pixel, shrinking down to 16
                    // and growing only while its far edge stays inside the paper; the
                    // configuration is synced once at the end.
                    DesignerElementBase item = o as DesignerElementBase;
                    if (item != null && item.IsFocused)
                    {
                        switch (_direction)
                        {
                            case "left":
                                if (item.Width > 16)
                                {
                                    item.Width--;
                                }
                                break;
                            case "right":
                                if (item.Left + item.Width + 1 < this.Width)
                                {
                                    item.Width++;
                                }
                                break;
                            case "up":
                                if (item.Height > 16)
                                {
                                    item.Height--;
                                }
                                break;
                            case "down":
                                if (item.Top + item.Height + 1 < this.Height)
                                {
                                    item.Height++;
                                }
                                break;
                            default:
                                break;
                        }

                        item.RefreshAnchors();
                    }
                }

                SyncToConfig();
            }
        }

        /// <summary>
        /// 调整所有焦点元素的尺寸
        /// </summary>
        /// <param name="_type">调整类型</param>
        internal void AdjustToSameSize(AdjustSizeType _type)
        {
            // All focused elements take the width, height or both of the focused element with the
            // lowest ClickIndex; positions are unchanged.
            DesignerElementBase firstElement = GetFirstFocusElement();
            
            // 调节所有焦点元素的尺寸
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item == null || !item.IsFocused)
                {
                    continue;
                }

                switch (_type)
                {
                    case AdjustSizeType.Width:
                        item.Width = firstElement.Width;
                        break;
                    case AdjustSizeType.Height:
                        item.Height = firstElement.Height;
                        break;
                    case AdjustSizeType.Size:
                        item.Width = firstElement.Width;
                        item.Height = firstElement.Height;
                        break;
                    default:
                        break;
                }

                item.RefreshAnchors();
            }


            SyncToConfig();
        }

        internal void DeleteSelectedItems()
        {
            // Focused elements are gathered before any is deleted, so if Delete removes an element
            // from Controls the first loop is not affected.
            List<DesignerElementBase> controlsOnpaper = new List<DesignerElementBase>();

            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null && item.IsFocused)
                {
                    controlsOnpaper.Add(item);
                }
            }

            foreach (DesignerElementBase element in controlsOnpaper)
            {
                element.Delete();
            }
        }

        internal void DeleteItems()
        {
            // Same two-pass pattern as DeleteSelectedItems, but for every element regardless of
            // focus.
            List<DesignerElementBase> controlsOnpaper = new List<DesignerElementBase>();

            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null)
                {
                    controlsOnpaper.Add(item);
                }
            }

            foreach (DesignerElementBase element in controlsOnpaper)
            {
                element.Delete();
            }
        }

        /// <summary>
        /// 修改全部元素焦点状态
        /// </summary>
        internal void SelectAll()
        {
            // Shows anchors on every element; the paper's own anchors and the configuration are
            // left alone.
            foreach (object o in this.Controls)
            {
                if (o is DesignerElementBase)
                {
                    ((DesignerElementBase)o).ShowAnchors(true);
                }
            }
        }

        /// <summary>
        /// 复制元素
        /// </summary>
        internal void Copy()
        {
            // A new list replaces the old one each time, so copying with nothing focused leaves an
            // empty list and a later paste adds nothing.
            m_copyList = new List<DesignerElementBase>();
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null && item.IsFocused)
                {
                    m_copyList.Add(item);
                }
            }
        }

        /// <summary>
        /// 粘贴元素
        /// </summary>
        internal void Paste(MouseEventArgs e = null)
        {
            if (m_copyList == null)
            {
                return;
            }

            // The reference point is the top-left of the copied group. Without mouse arguments
            // each copy lands 10 pixels right and down of its source; with them the group's
            // top-left moves to the click point and spacing is kept. Sources at (30, 40) and (10,
            // 60) give reference (10, 40), so a click at (100, 100) places copies at (120, 100)
            // and (100, 120).
            Point referPoint = GetPasteReferPosition();
            // All current anchors are hidden so only the pasted copies end up selected.
            HideAnchors();
            HideContentAnchors();

            for (int i = 0; i < m_copyList.Count; i++)
            {
                DesignerElementBase sorcerElement = m_copyList[i];
                DesignerElementBase element = ElementAssistor.CopyElement(this,sorcerElement);
                if (e == null)
                {
                    element.Left = sorcerElement.Left + 10;
                    element.Top = sorcerElement.Top + 10;
                    element.Size = sorcerElement.Size;
                }
                else
                {
                    element.Left = e.X + (sorcerElement.Left - referPoint.X);
                    element.Top = e.Y + (sorcerElement.Top - referPoint.Y);
                    element.Size = sorcerElement.Size;
                }

                // BringToFront puts each copy above existing elements, and ShowAnchors marks it
                // selected.
                this.Controls.Add(element);
                element.BringToFront();
                element.ShowAnchors(true);
            }

            SyncToConfig();
        }

        /// <summary>
        /// 获取被选择的元素列表
        /// </summary>
        public List<DesignerElementBase> GetSelectedElements()
        {
            // Returns a new list of the focused elements in Controls order, empty when none are
            // focused.
            List<DesignerElementBase> elements = new List<DesignerElementBase>();
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null && item.IsFocused)
                {
                    elements.Add(item);
                }
            }

            return elements;
        }

        /// <summary>
        /// 将画面数据同步到配置
        /// </summary>
        public void SyncToConfig(bool _isCallEvent= true)
        {
            // The paper's config is synced first, then ElementList is rebuilt from scratch in
            // Controls order, so its order follows the child controls and entries without a
            // control on the paper are dropped. Passing false skips the designer's
            // AfterDataChanged event, which otherwise fires on every call, including each
            // mouse-move step.
            ElementAssistor.SyncToConfig(this);

            PaperData config = this.PaperData;
            config.ElementList.Clear();
            foreach (object o in this.Controls)
            {
                if (o is DesignerElementBase)
                {
                    DesignerElementBase designerElement = (DesignerElementBase)o;
                    ElementAssistor.SyncToConfig(designerElement);
                    config.ElementList.Add(designerElement.Config);
                }
            }

            if (Designer.AfterDataChanged != null && _isCallEvent)
            {
                Designer.AfterDataChanged(Designer, null);
            }
        }

        /// <summary>
        /// 将配置数据导入到画面component
        /// </summary>
        public void SyncToFace()
        {
            // Pushes configuration into the paper and the elements already on it; it neither
            // creates nor removes elements, which ShowData does.
            ElementAssistor.SyncToFace(this);
            foreach (object o in this.Controls)
            {
                if (o is DesignerElementBase)
                {
                    ElementAssistor.SyncToFace((DesignerElementBase)o);
                }
            }
        }
        #endregion

        #region private methodes
        private DesignerElementBase CreateElement(DragEventArgs e = null)
        {
            if (e != null)
            {
                this.PointToClient(new Point(e.X, e.Y));
            }

            // The element configuration comes from the drag data through GetData on the event
            // arguments, and the element is placed at the drop point converted to paper
            // coordinates. It shares the paper's AfterDataChanged handler and becomes the
            // selection.
            DesignerElementConfig cfg = e.GetData() as DesignerElementConfig;

            DesignerElementBase element = ElementAssistor.CreateElement(this, cfg);

            if (e != null)
            {
                element.Location = this.PointToClient(new Point(e.X, e.Y));
            }

            element.AfterDataChanged = this.AfterDataChanged;
            this.Controls.Add(element);

            SetElementFocus(element);
            return element;
        }

        private DesignerElementBase CreateElement(DesignerElementConfig _cfg)
        {
            // Builds an element from stored configuration at its saved Left and Top, then applies
            // font, angle and alignment; unlike the drag overload it does not select the element.
            DesignerElementBase element = ElementAssistor.CreateElement(this, _cfg);
            element.Location = new Point(_cfg.Left, _cfg.Top);

            // The underline, strikeout and italic flags are combined in this else-if order, and
            // italic and bold are added on top afterwards.
            FontStyle s = new FontStyle();

            // With Underline, Italic and Bold set the chain picks Underline and the later steps
            // add Italic and Bold; with only Italic set the chain picks Italic and the later OR
            // leaves it unchanged.
            if (_cfg.Strikeout && _cfg.Underline)
            {
                s = FontStyle.Underline | FontStyle.Strikeout;
            }
            else if (_cfg.Strikeout)
            {
                s = FontStyle.Strikeout;
            }
            else if (_cfg.Underline)
            {
                s = FontStyle.Underline;
            }
            else if (_cfg.Italic)
            {
                s = FontStyle.Italic;
            }
            else
            {
                s = FontStyle.Regular;
            }

            if (_cfg.Italic)
            {
                s |= FontStyle.Italic;
            }

            if (_cfg.Bold)
            {
                s |= FontStyle.Bold;
            }

            // The font keeps the stored name, size and unit and takes only the computed style.
            element.Font = new Font(_cfg.Font.Name, _cfg.Font.Size, s, _cfg.Font.Unit);

            element.AfterDataChanged = this.AfterDataChanged;
            element.Angle = _cfg.Angle;
            element.TextAlign = _cfg.TextAlign;
            this.Controls.Add(element);

            return element;
        }

        /// <summary>
        /// 设置光标接触到具体的当前控件
        /// </summary>
        private void SetCurrentObjects(DragEventArgs e)
        {
            // A toolbar item takes precedence over an anchor; the item is stored as a
            // ToolStripButton, so another ToolStripItem type leaves curButton and curObject null
            // and the drop does nothing.
            if (e.Data.GetData(typeof(ToolStripItem)) != null)
            {
                curButton = e.Data.GetData(typeof(ToolStripItem)) as ToolStripButton;
                curObject = curButton;
            }
            else if (e.Data.GetData(typeof(DesignerAnchor)) != null)
            {
                curAnchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
                curObject = curAnchor;
            }
        }

        /// <summary>
        /// 获取箭头标志相对十字架指针的坐标偏移量
        /// </summary>
        /// <param name="_anchor">指定的编辑状态下的标记点.</param>
        /// <return>位置偏移结构值.</return>
        private OffsetData GetCrossPointerOffset(DesignerAnchor _anchor)
        {
            // Keeps the grab offset for bottom and right anchors. For top and left ones the offset
            // becomes the negative distance from the grab point to the anchor's far side: an
            // anchor 8 high grabbed 3 pixels down gives an OffsetY of -(8 - 3) = -5.
            AnchorData anchorData = _anchor.Tag as AnchorData;
            OffsetData offset = _anchor.MouseOffset;
            int off_x = offset.OffsetX;
            int off_y = offset.OffsetY;

            if (anchorData.Dictrection.IndexOf("top") >= 0) // Top
            {
                off_y = -(_anchor.Height - offset.OffsetY);
            }

            if (anchorData.Dictrection.IndexOf("left") >= 0) // Left
            {
                off_x = -(_anchor.Width - offset.OffsetX);
            }

            return new OffsetData(off_x, off_y);
        }

        /// <summary>
        /// 判断是否是工具条上来的按键
        /// </summary>
        /// <param name="e">拖动参数.</param>
        /// <return>为真则是工具条按键.</return>
        private bool IsToolbarButton(DragEventArgs e)
        {
            // Any ToolStripItem in the drag data counts, not only buttons.
            return e.Data.GetData(typeof(ToolStripItem)) != null;
        }

        /// <summary>
        /// 是否是画板的箭头标记
        /// </summary>
        /// <param name="e">拖动参数.</param>
        /// <return>为真则是画板箭头标志.</return>
        private bool IsPaperAnchor(DragEventArgs e)
        {
            // Only anchors whose Parent is this paper qualify.
            DesignerAnchor anchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
            return anchor != null && anchor.Parent == this;
        }

        public void RefreshContentAnchors()
        {
            // Refreshes anchors of focused elements only.
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null && item.IsFocused)
                {
                    item.RefreshAnchors();
                }
            }
        }

        public void HideContentAnchors(DesignerElementBase _ignoreItem = null)
        {
            // The optional element keeps its anchors; with no argument every element's anchors are
            // hidden.
            foreach (object o in this.Controls)
            {
                if (o is DesignerElementBase && o != _ignoreItem)
                {
                    ((DesignerElementBase)o).HideAnchors();
                }
            }
        }

        public void HideAnchors()
        {
            // The paper's own anchors live in its parent's Controls, so they are found there;
            // every DesignerAnchor in the parent is hidden, not only those linked to the paper.
            foreach (Control control in this.Parent.Controls)
            {
                if (control is DesignerAnchor)
                {
                    control.Visible = false;
                }
            }
        }

        private DesignerElementBase GetFirstFocusElement()
        {
            // Returns the focused element with the smallest ClickIndex, considering only values
            // below 9999; on a tie the earlier element in Controls order wins, and null comes back
            // when none qualifies.
            DesignerElementBase desElement = null;
            long pre = 9999;
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item == null || !item.IsFocused || item.ClickIndex >= pre)
                {
                    continue;
                }

                desElement = item;
                pre = item.ClickIndex;
            }

            return desElement;
        }

        private Point GetPasteReferPosition()
        {
            // 找到最靠近Label边距的值
            int x = 999999;
            int y = 999999;

            // Takes the smallest Left and smallest Top separately, which may come from different
            // elements; with an empty list the 999999 start values are returned, and Paste then
            // has nothing to place.
            for (int i = 0; i < m_copyList.Count; i++)
            {
                DesignerElementBase srcItem = m_copyList[i];
                if (srcItem.Left < x)
                {
                    x = srcItem.Left;
                }

                if (srcItem.Top < y)
                {
                    y = srcItem.Top;
                }
            }

            return new Point(x, y);
        }

        private Image GetBackgroundImage()
        {
            PaperData config = this.PaperData;
            Padding margin = config.Background.Margin;
            // The available area is the paper size less the margins: a 428 by 236 paper with
            // 10-pixel margins gives 408 by 216. The scaled image is rebuilt only when there is
            // none yet, the source image reference changes, a margin side changes or this area
            // changes; otherwise the cached one is returned.
            int autoW = this.Width - margin.Left - margin.Right;
            int autoH = this.Height - margin.Top - margin.Bottom;
            Padding pre = m_lastBackgroundPadding;

            //背景图是否变化
            if (m_backPaintImage == null || m_backImage != config.Background.Image || pre.Left != margin.Left || pre.Right != margin.Right || pre.Top != margin.Top || pre.Bottom != margin.Bottom || m_lastBackgroundSize != new Size(autoW, autoH))
            {
                m_backImage = config.Background.Image;
                m_backPaintImage = GraphicsTool.Zoom(config.Background.Image, autoW, autoH);
                m_lastBackgroundPadding = new Padding(margin.Left, margin.Top, margin.Right, margin.Bottom);
                m_lastBackgroundSize = new Size(autoW, autoH);
            }

            return m_backPaintImage;
        }

        /// <summary>
        /// 开始单个元素的拖动工作
        /// </summary>
        private void StartOneDrag(DesignerElementBase _src)
        {
            // Runs 150 ms after StartMouseWorkStatus and does nothing if the mode has changed
            // since. The paper is disabled for the drag, and DoDragDrop passes the element itself
            // as data; ClearMouseWorkStatus re-enables the paper.
            if (DragWorkMode == DragWorkMode.MoveOne)
            {
                this.Enabled = false;
                Designer.ShowCrossPointer(null);
                _src.DoDragDrop(_src, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        /// <summary>
        /// 开始对画板上的内容选取
        /// </summary>
        private void StartCatch(MouseEventArgs e)
        {
            // Runs 250 ms after OnMouseDown and enters rubber-band mode only if the button is
            // still held.
            if (!m_isDisposeMouse)
            {
                DragWorkMode = DragWorkMode.CatchElements;
            }
        }

        /// <summary>
        /// 收集元素至当前焦点控件
        /// </summary>
        private void CatchElements()
        {
            m_isProcessing = true;
            this.SuspendLayout();

            // The rectangle is normalized so either drag direction works: pressing at (100, 80)
            // and releasing at (20, 200) gives x from 20 to 100 and y from 80 to 200.
            int minX = m_mouseDownPosition.X < m_mouseMovePosition.X ? m_mouseDownPosition.X : m_mouseMovePosition.X;
            int maxX = m_mouseDownPosition.X > m_mouseMovePosition.X ? m_mouseDownPosition.X : m_mouseMovePosition.X;
            int minY = m_mouseDownPosition.Y < m_mouseMovePosition.Y ? m_mouseDownPosition.Y : m_mouseMovePosition.Y;
            int maxY = m_mouseDownPosition.Y > m_mouseMovePosition.Y ? m_mouseDownPosition.Y : m_mouseMovePosition.Y;

            bool isCatched = false; // 是否将其它对象获取
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item == null)
                {
                    continue;
                }


                // An element is caught when any of its four corners lies strictly inside the
                // rectangle; one at Left 30, Top 90 is caught by the example rectangle, while a
                // corner exactly on the edge does not count, and neither does an element that
                // encloses the whole rectangle.
                Point a = new Point(item.Left, item.Top);
                Point b = new Point(item.Left + item.Width, item.Top);
                Point c = new Point(item.Left, item.Top + item.Height);
                Point d = new Point(item.Left + item.Width, item.Top + item.Height);

                Point[] points = new Point[] { a, b, c, d };

                bool isMatch = false;

                foreach (Point p in points)
                {
                    if (p.X > minX && p.X < maxX && p.Y > minY && p.Y < maxY)
                    {
                        isMatch = true;
                        break;
                    }
                }

                // Every element's anchors are either shown or hidden here, so the result does not
                // depend on the earlier selection.
                if (isMatch)
                {
                    item.ShowAnchors(false);
                    isCatched = true;
                }
                else
                {
                    item.HideAnchors();
                }
            }

            // When anything was caught, the paper's own anchors are hidden.
            if (isCatched)
            {
                HideAnchors();
            }

            // Layout and painting resume only after the mode is reset, so the rectangle is not
            // drawn again.
            ClearMouseWorkStatus();

            this.ResumeLayout();
            m_isProcessing = false;
        }

        /// <summary>
        /// 是否存在焦点元素
        /// </summary>
        private bool IsExistFocused()
        {
            // True as soon as one focused element is found; this decides whether the Copy menu
            // item is enabled.
            foreach (object o in this.Controls)
            {
                DesignerElementBase item = o as DesignerElementBase;
                if (item != null && item.IsFocused)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
