/*
 * Hosts a label layout editor: a ruler and a Paper surface inside the workcc panel, two one-pixel
 * guide panels, and a move box that is created on first use and follows drags. Drag events on
 * workcc record curAnchor, curElement and curObject on enter, move the guides and move box while
 * dragging, and on drop either resize the paper, resize an element through the paper, or place the
 * element at the move box, then sync the paper's config and reset the drag state. InitFace must
 * run before ShowData, GetData, ClearMouseWorkStatus and most operations, because they use paper
 * and the guide panels without null checks. Keyboard, alignment, sizing and copy actions are
 * forwarded to Paper. IsModify compares a fresh GetData against a deep-copied baseline taken in
 * ShowData or ResetInitData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Extensions;

namespace Microsoft.WinControls.Designers
{
    /// <summary>
    /// 标签设计器
    /// 相关流程：初始化
    /// </summary>
    public partial class LabelDesigner : UserControl
    {

        #region 字段&属性
        /// <summary>
        /// 是否发生了修改
        /// </summary>
        public bool IsModify
        {
            get
            {
                // Recomputed on every read through GetModifyStatus, which calls GetData; that call
                // rebuilds and reorders paper.PaperData.ElementList in place.
                return GetModifyStatus();
            }
        }
        /// <summary>
        /// Hidden from the property grid and marked read-only; the constructor and OnLoad write
        /// base.Padding directly, so assigning this auto-property does not change the layout.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Padding Padding { get; set; } //为了覆盖父类的Padding

        //标尺控件
        private Ruler ruler;
        //纸面控件
        public Paper paper;
        //当前设计锚点
        private DesignerAnchor curAnchor;
        //当前设计元素
        private DesignerElementBase curElement;
        //当前匹配目标对象
        private Control curObject;
        //移动块（显示移动，缩放位置状态）
        private Control moveBox;
        //水平位置指示线
        public Panel horizontalPointer;
        //垂直位置指示线
        public Panel verticalPointer;

        /// <summary>
        /// 复制的元素列表
        /// </summary>
        public List<DesignerElementBase> CopyElements
        {
            get
            {
                // Returns a new empty list before InitFace has created the paper, so callers get
                // an empty list rather than null.
                if (paper == null) return new List<DesignerElementBase>();
                return paper.CopyList;
            }
        }
        //标尺宽度
        int m_ruleWidth = 22;

        //纸面初始数据
        private PaperData m_initData = new PaperData();

        //纸面配置
        private PaperData m_paperConfig = new PaperData();

        //起初和鼠标按下位置
        private Point m_mouseDownPosition = new Point(-1, -1);

        #endregion

        public LabelDesigner()
        {
            InitializeComponent();
            this.workcc.AllowDrop = true;
            // Double buffering, together with a full repaint on resize, covers the frequent
            // redraws of the guide lines and move box during drags.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // In the constructor the control has no parent yet, so OnLoad and InitFace repeat this
            // check; KeyPreview makes the form receive key events before its child controls.
            if (this.ParentForm != null)
            {
                this.ParentForm.KeyPreview = true;
            }

            // Reserves a 22-pixel band on the left and top; writing base.Padding goes around the
            // hiding Padding property declared above.
            base.Padding = new Padding(m_ruleWidth, m_ruleWidth, 0, 0);
        }

        #region 工作区事件
        //进入
        private void workcc_dragEnter(object sender, DragEventArgs e)
        {
            // Drags whose data holds a ToolStripItem leave curObject unset, so dragOver and
            // dragDrop ignore them.
            if (IsAnchor(e))
            {
                SetCurrentObjects(e);
                // (-1,-1) is the cleared marker set by ClearMouseWorkStatus; a position already
                // stored by SetMouseDownPosition is kept. e.X and e.Y are screen coordinates, the
                // same space ResetPaperSize subtracts from.
                if (m_mouseDownPosition.X == -1 || m_mouseDownPosition.Y == -1)
                {
                    m_mouseDownPosition = new Point(e.X, e.Y);
                }
            }
        }

        //移动
        private void workcc_dragOver(object sender, DragEventArgs e)
        {
            // Set only after dragEnter matched an anchor or an element.
            if (curObject != null)
            {
                // DragEventArgs gives screen coordinates; the guides are children of workcc, so
                // the point is converted to workcc's client space.
                Point dragPoint = workcc.PointToClient(new Point(e.X, e.Y));
                // The check uses the exact type name, so a subclass of DesignerAnchor would take
                // the element branch.
                if (curObject.GetType().Name == "DesignerAnchor")
                {
                    MoveCrossPointer_Anchor(dragPoint, e);
                }
                else
                {
                    MoveCrossPointer_Element(dragPoint, e);
                }

                // Repaints workcc immediately so the moved guides and move box show while the drag
                // loop runs.
                workcc.Refresh();

            }
        }
        //空出
        private void workcc_dragLeave(object sender, EventArgs e)
        {
            // Leaving the work area drops all drag state, hides the guides and move box and resets
            // the cursor.
            ClearMouseWorkStatus();
        }
        //松下
        private void workcc_dragDrop(object sender, DragEventArgs e)
        {
            //判断是否在单个元素内进行操作
            bool isInPaper = curObject == paper;
            // For an anchor, the drag counts as inside the paper only when the anchor belongs to
            // the paper itself.
            if (curObject != null && curObject is DesignerAnchor)
            {
                isInPaper = (curObject as DesignerAnchor).LinkElement == paper;
            }

            if (curObject != null)
            {

                // Branch order: a paper anchor (its linked element does not sit on a Paper)
                // resizes the paper, an element anchor resizes that element through the paper, and
                // anything else is an element placed at the move box.
                if (IsPaperAnchor())//判断是否为背景布锚点
                {
                    ResetPaperSize(e);
                }
                else
                {
                    if (IsElementAnchor())//找到上级为纸面的，说明为元素，则进行赋值操作
                    {
                        paper.ResetElementSize(e);
                    }
                    else
                    {
                        ResetCurrentObjectPosition(e);
                    }
                }

                // Whichever branch ran, anchors are laid out again, the drag mode is cleared and
                // the paper's on-screen state is written back to its config.
                paper.ResetAnchors();
                paper.DragWorkMode = DragWorkMode.None;
                paper.SyncToConfig(true);


                HideCrossPointer();


                // Anchors stay visible only when the dragged object was the paper or one of its
                // own anchors.
                if (!isInPaper && paper != null)
                {
                    paper.HideAnchors();
                }
            }

        }

        //移动
        private void workcc_mouseMove(object sender, MouseEventArgs e)
        {
            // Shows the No cursor while the paper is in MoveMutil mode; ClearMouseWorkStatus puts
            // the default cursor back.
            if (paper != null && paper.DragWorkMode == DragWorkMode.MoveMutil)
            {
                workcc.Cursor = Cursors.No;
            }
        }

        //鼠标抬起
        private void workcc_mouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse release over the work area hides the guides and re-enables the paper.
            this.HideCrossPointer();
        }


        #endregion

        #region 重写父类方法

        //空出
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            this.HideCrossPointer();
        }

        //载入
        protected override void OnLoad(EventArgs e)
        {
            // By load time the control sits on a form, so the KeyPreview setting skipped in the
            // constructor can take effect here.
            if (this.ParentForm != null)
            {
                this.ParentForm.KeyPreview = true;
            }

            // Reapplied here so the 22-pixel band is in place when the control is loaded.
            base.Padding = new Padding(m_ruleWidth, m_ruleWidth, 0, 0);
            base.OnLoad(e);
        }

        //缩放
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The guides exist only after InitFace and are created together, so checking one is
            // enough; both are stretched to span the resized work area.
            if (horizontalPointer != null)
            {
                horizontalPointer.Width = workcc.Width - 1;
                verticalPointer.Height = workcc.Height - 1;
            }
            if (ruler != null)
            {
                // The ruler is redrawn after size and enabled-state changes, since its look
                // depends on both.
                ruler.DrawFace();
            }

        }

        //状态重置
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (ruler != null)
            {
                ruler.DrawFace();
            }
        }

        #endregion
        #region 数据加载，绑定
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            //加载标尺
            ruler = new Ruler(this);

            //加载底板
            Paper _paper = paper = new Paper(this);
            // A delegate field is copied by value, so only handlers already assigned to
            // AfterDataChanged before InitFace reach the paper.
            _paper.AfterDataChanged = this.AfterDataChanged;
            // The paper is added before the guides so the guides' later BringToFront calls place
            // them above it.
            workcc.Controls.Add(_paper);
            _paper.InitFace();

            //水平指针
            var hp = horizontalPointer = new Panel();
            hp.Padding = new Padding(0);
            // A one-pixel-high line, hidden until a drag shows it; ShowCrossPointer and
            // OnSizeChanged set its width.
            hp.Top = workcc.Top;
            hp.Left = this.Padding.Left;
            hp.Height = 1;
            hp.BackColor = Color.FromArgb(255, 128, 255);
            hp.BorderStyle = BorderStyle.None;
            hp.Visible = false;
            workcc.Controls.Add(hp);
            hp.BringToFront();


            //垂直指针
            var vp = verticalPointer = new Panel();
            vp.Padding = new Padding(0);
            // A one-pixel-wide line whose height is set when it is shown; dragOver moves its Left
            // to follow the cursor.
            vp.Top = workcc.Top;
            vp.Left = workcc.Left;
            vp.Width = 1;
            vp.BackColor = Color.FromArgb(255, 128, 255);
            vp.Visible = false;
            workcc.Controls.Add(vp);
            vp.BringToFront();

            if (this.ParentForm != null)
            {
                this.ParentForm.KeyPreview = true;
            }

            // The ruler is drawn last, after the paper and guides exist.
            ruler.DrawFace();
        }

        /// <summary>
        /// 覆盖当前初始数据
        /// </summary>
        public void ResetInitData()
        {
            // Deep copy through Serial.Copy, so later edits to paper.PaperData do not move the
            // baseline IsModify compares against.
            m_initData = Serial.Copy(paper.PaperData) as PaperData;
        }

        /// <summary>
        /// 加载数据到界面
        /// </summary>
        public void ShowData(PaperData _paperData)
        {
            // Hidden while old items are removed and new ones are built, then shown again only
            // when data was given.
            paper.Visible = false;
            paper.DeleteItems();
            paper.ShowData(_paperData);
            if (_paperData != null)
            {
                m_initData = Serial.Copy(_paperData) as PaperData;
            }
            else
            {
                m_initData = null;
            }

            //复制布、元素图片
            var target = m_initData as PaperData;
            if (_paperData != null)
            {
                target.Background.Image = _paperData.Background.Image;
                for (int i = 0; i < target.ElementList.Count; i++)
                {
                    target.ElementList[i].Image = _paperData.ElementList[i].Image;
                }
            }



            paper.Visible = _paperData != null;
            // Hides selection anchors so no element appears selected right after loading.
            paper.HideAnchors();
            paper.HideContentAnchors();
        }


        /// <summary>
        /// 获取当前数据
        /// </summary>
        public PaperData GetData()
        {
            // Returns the paper's own PaperData object, not a copy; its ElementList is cleared and
            // refilled from the Config of each DesignerElementBase child.
            var paperData = paper.PaperData;
            //绘制纸面
            paperData.ElementList.Clear();

            foreach (var item in paper.Controls)
            {
                if (item is DesignerElementBase)
                {
                    var config = (item as DesignerElementBase).Config;
                    paperData.ElementList.Add(config);
                }
            }

            //元素集合进行排序
            paperData.ElementList = paperData.ElementList.Sort("Left,Top", false);

            // Before returning, the list is reordered by the Sort extension on the Left,Top keys,
            // so element order follows position rather than creation order.
            return paperData;
        }


        /// <summary>
        /// 清除页面数据
        /// </summary>
        public void ClearData()
        {
            // With m_initData null, IsModify reports true until ShowData or ResetInitData sets a
            // new baseline.
            paper.DeleteItems();
            this.m_initData = null;
            this.m_paperConfig = null;
        }

        #endregion

        #region 快捷键操作

        public void ProcessKeys(Keys _keys)
        {
            // Keys.ToString of a combined value gives text such as "Left, Control"; removing
            // spaces and lowering case turns it into "left,control" to match the cases below.
            // Shift or Alt combinations produce other strings and reach default.
            string keyStr = _keys.ToString().Replace(" ", "").ToLower();

            switch (keyStr)
            {
                case "left":
                case "right":
                case "up":
                case "down":
                    MoveElements(keyStr);
                    break;


                case "left,control":
                case "right,control":
                case "up,control":
                case "down,control":
                    // Strips the modifier, so "up,control" hands ResetElementsSize just "up".
                    ResetElementsSize(keyStr.Replace(",control", ""));
                    break;
                case "delete":
                    DeleteSelectedItems();
                    break;
                case "a,control":
                    paper.SelectAll();
                    break;
                case "c,control":
                    paper.Copy();
                    break;
                case "v,control":
                    paper.Paste(null);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 操作方法
        /// <summary>
        /// 对齐方向
        /// </summary>
        /// <param name="_direction"></param>
        public void SetAlign(AlignDirection _direction)
        {
            paper.SetAlign(_direction);
        }
        /// <summary>
        /// 对齐方向
        /// </summary>
        /// <param name="_direction"></param>
        public void SetAlign(string _direction)
        {
            if (string.IsNullOrEmpty(_direction)) return;
            // Uppercases only the first character, e.g. "left" becomes "Left", because Enum.Parse
            // with this overload is case-sensitive.
            _direction = _direction.Substring(0, 1).ToUpper() + _direction.Substring(1);
            var direction = Enum.Parse(typeof(AlignDirection), _direction);
            if (direction == null) return;
            paper.SetAlign((AlignDirection)direction);
        }


        /// <summary>
        /// 调整同样大小
        /// </summary>
        /// <param name="_type"></param>
        public void AdjustSize(AdjustSizeType _type)
        {
            paper.AdjustToSameSize(_type);
        }

        /// <summary>
        /// 调整同样大小
        /// </summary>
        /// <param name="_type"></param>
        public void AdjustSize(string _type)
        {
            if (string.IsNullOrEmpty(_type)) return;
            // Same first-letter capitalisation as SetAlign, e.g. "width" becomes "Width" before
            // Enum.Parse.
            _type = _type.Substring(0, 1).ToUpper() + _type.Substring(1);
            var type = Enum.Parse(typeof(AdjustSizeType), _type);
            if (type == null) return;
            paper.AdjustToSameSize((AdjustSizeType)type);
        }

        /// <summary>
        /// 删除选中的项目
        /// </summary>
        public void DeleteSelectedItems()
        {
            paper.DeleteSelectedItems();
            // Raised with null EventArgs after the paper removes the selected items.
            if (AfterDataChanged != null)
            {
                AfterDataChanged(this, null);
            }
        }

        /// <summary>
        /// 元素后事件
        /// </summary>
        public EventHandler AfterDataChanged;

        /// <summary>
        /// 复制元素
        /// </summary>
        public void Copy()
        {
            paper.Copy();
        }
        /// <summary>
        /// 粘贴元素
        /// </summary>
        public void Paste()
        {
            paper.Paste(null);
        }

        /// <summary>
        /// 设置背景布
        /// </summary>
        /// <param name="_fileName"></param>
        public void SetBackgroundImage(string _fileName)
        {
            // An empty or null name clears the background on both the data and the shown paper.
            if (string.IsNullOrEmpty(_fileName))
            {
                paper.PaperData.Background.Image = null;
                paper.BackgroundImage = null;
                return;
            }

            // A path that does not exist changes nothing.
            if (File.Exists(_fileName))
            {
                var img = Image.FromFile(_fileName);
                // The image is scaled to the paper's size at the time of this call and stored both
                // in the data and as the control's BackgroundImage.
                img = GraphicsTool.Zoom(img, paper.Width, paper.Height);
                paper.PaperData.Background.Image = img;
                paper.BackgroundImage = img;
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshFace()
        {
            paper.SyncToFace();
        }

        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            paper.SetFoucs();
        }

        /// <summary>
        /// 获取选中的控件
        /// </summary>
        /// <returns></returns>
        public object GetSelectedObjects()
        {
            // Callers get either the Paper itself, when it has focus, or the selected-elements
            // list, both typed as object.
            if (paper.IsFocused)
            {
                return paper;
            }
            else
            {
                return paper.GetSelectedElements();
            }
        }


        /// <summary>
        /// 获取被选择的元素
        /// </summary>
        /// <returns></returns>
        public List<DesignerElementBase> GetSelectedElements()
        {
            // Returns an empty list both before InitFace and while the paper itself has focus.
            if (paper == null || paper.IsFocused)
            {
                return new List<DesignerElementBase>();
            }
            else
            {
                return paper.GetSelectedElements();
            }
        }

        #endregion


        #region 交互方法
        /// <summary>
        /// 隐藏辅助指针
        /// </summary>
        public void HideCrossPointer()
        {
            // Callable before InitFace because each control is null-checked; it also re-enables
            // the paper and its content.
            try
            {
                if (verticalPointer != null)
                {
                    verticalPointer.Visible = false;
                }
                if (horizontalPointer != null)
                {
                    horizontalPointer.Visible = false;
                }

                if (paper != null)
                {
                    paper.Enabled = true;
                    paper.SetContentEnable(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 显示辅助指针
        /// </summary>
        /// <param name="_anchor"></param>
        internal void ShowCrossPointer(DesignerAnchor _anchor = null)
        {
            // Both guides are stretched across workcc first; the code below only decides which of
            // them is visible.
            horizontalPointer.Left = 0;
            horizontalPointer.Width = workcc.Width;
            verticalPointer.Top = 0;
            verticalPointer.Height = workcc.Height;

            // Without an anchor, as for an element move, both guides show.
            if (_anchor == null)
            {
                verticalPointer.Visible = true;
                horizontalPointer.Visible = true;
                SetMoveLayer();
                return;
            }

            // The anchor's direction picks the guides: "top" and "bottom" show only the horizontal
            // line, "left" and "right" only the vertical one, and any other value shows both.
            var dr = (_anchor.Tag as AnchorData).Dictrection;

            switch (dr)
            {
                case "top":
                case "bottom":
                    verticalPointer.Visible = false;
                    horizontalPointer.Visible = true;

                    break;
                case "left":
                case "right":

                    verticalPointer.Visible = true;
                    horizontalPointer.Visible = false;
                    break;

                default:
                    verticalPointer.Visible = true;
                    horizontalPointer.Visible = true;
                    break;
            }
            // Keeps the guides and the move box above the paper.
            SetMoveLayer();
        }

        /// <summary>
        /// 设置参考指针位置
        /// </summary>
        /// <param name="e"></param>
        internal void SetCrossPointerLocation(DragEventArgs e, OffsetData _offset = null)
        {
            // With an offset the guides mark the element's corner instead of the cursor: cursor at
            // screen (500,300) with offset (10,5) places them at the client point of screen
            // (490,295).
            Point p = _offset == null ? workcc.PointToClient(new Point(e.X, e.Y)) : workcc.PointToClient(new Point(e.X - _offset.OffsetX, e.Y - _offset.OffsetY));

            verticalPointer.Left = p.X;
            horizontalPointer.Top = p.Y;

        }

        /// <summary>
        /// 获取参考指针在屏幕的坐标，用于元素移动判断
        /// </summary>
        internal Point GetCrossPointerScreenPoint()
        {
            var p_left = verticalPointer.Left;
            var p_Top = horizontalPointer.Top;
            // Converts the guide crossing back to screen coordinates, the same space that
            // IsValidatePosition and SetPosition receive in this control.
            return workcc.PointToScreen(new Point(p_left, p_Top));
        }

        /// <summary>
        /// 记录鼠标按下位置
        /// </summary>
        /// <param name="_screenPoint"></param>
        internal void SetMouseDownPosition(Point _screenPoint)
        {
            // Expects a screen point, because ResetPaperSize subtracts it from the screen
            // coordinates of the drop.
            this.m_mouseDownPosition = _screenPoint;
        }

        /// <summary>
        /// 清除鼠标交互状态
        /// </summary>
        internal void ClearMouseWorkStatus()
        {
            // Resets every piece of drag state; InitFace must have run, since paper and both
            // guides are used here without null checks.
            curAnchor = null;
            curElement = null;
            curObject = null;
            m_mouseDownPosition = new Point(-1, -1);
            paper.Enabled = true;
            horizontalPointer.Visible = false;
            verticalPointer.Visible = false;
            paper.SetContentEnable(true);
            if (moveBox != null)
            {
                moveBox.Visible = false;
            }
            this.HideCrossPointer();
            // Undoes the No cursor set in workcc_mouseMove.
            workcc.Cursor = Cursors.Default;
        }
        #endregion

        #region 交互事件

        /// <summary>
        /// 监测当前目标对象
        /// </summary>
        /// <param name="e"></param>
        private void SetCurrentObjects(DragEventArgs e)
        {
            curAnchor = null;
            curElement = null;
            curObject = null;
            // GetSource reads the first data format; an anchor is then read again by its type,
            // while an element is taken straight from the source.
            var source = e.GetSource();
            if (source is DesignerAnchor)
            {

                curAnchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
                curObject = curAnchor;
            }
            else if (source is DesignerElementBase)
            {
                curElement = source as DesignerElementBase;
                curObject = curElement;
            }

            // Move is allowed for any source, even one that matched neither type.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// 根据鼠标进行锚点交互操作
        /// </summary>
        /// <param name="_p"></param>
        private void MoveCrossPointer_Anchor(Point _p, DragEventArgs _e)
        {
            var anchor = curObject as DesignerAnchor;


            // Anchor drags show guides according to the anchor's direction and place them exactly
            // at the cursor, with no offset applied.
            ShowCrossPointer(anchor);

            var p_left = _p.X;
            var p_top = _p.Y;

            verticalPointer.Left = p_left;
            horizontalPointer.Top = p_top;

            // An element's anchor dragged outside the paper refuses the drop and labels the move
            // box; the paper's own anchors are never refused here.
            if (anchor.LinkElement != null && anchor.LinkElement.Parent is Paper && !IsInPaper(_e))
            {
                _e.Effect = DragDropEffects.None;
                ShowAreaStatus(true);
            }
            else
            {
                _e.Effect = DragDropEffects.Move;
                ShowAreaStatus(false);
            }
        }

        /// <summary>
        /// 根据鼠标进行元素交互操作
        /// </summary>
        /// <param name="_p"></param>
        private void MoveCrossPointer_Element(Point _p, DragEventArgs _e)
        {
            verticalPointer.Visible = true;
            horizontalPointer.Visible = true;

            // Subtracts the spot where the element was grabbed plus 1 pixel, so the guides and
            // move box sit at the element's top-left corner. Example: cursor at (120,80) grabbed
            // at offset (15,10) gives (104,69).
            var p_left = _p.X - curElement.MouseOffset.OffsetX - 1;//加上间距偏移位置
            var p_top = _p.Y - curElement.MouseOffset.OffsetY - 1;


            verticalPointer.Left = p_left;
            horizontalPointer.Top = p_top;



            // Created on the first element drag and reused afterwards; ClearMouseWorkStatus only
            // hides it.
            if (moveBox == null)
            {
                //创建移动操作块
                CreateMoveBox();
            }


            moveBox.Visible = true;

            moveBox.Left = p_left;
            moveBox.Top = p_top;
            moveBox.Width = curObject.Width;
            moveBox.Height = curObject.Height;


            // The move box's screen position is what gets checked, and ResetCurrentObjectPosition
            // later drops the element at this same box location.
            var pp = workcc.PointToScreen(moveBox.Location);

            // Any out-of-range direction sets the effect to None, which refuses the drop, and the
            // move box shows the over-limit label.
            if (curElement.IsValidatePosition(pp))
            {
                _e.Effect = DragDropEffects.Move;
                ShowAreaStatus(false);
            }
            else
            {
                //一个方向有越界就不允许
                _e.Effect = DragDropEffects.None;
                ShowAreaStatus(true);
            }
        }

        /// <summary>
        /// 创建状态块
        /// </summary>
        private void CreateMoveBox()
        {
            // The box starts at the dragged object's bounds; being disabled, it takes no mouse
            // input.
            var source = curObject;

            //创建状态框
            var mb = new MoveBox();
            mb.ForeColor = Color.Red;
            mb.AutoSize = false;
            mb.Top = source.Top;
            mb.Left = source.Left;
            mb.Width = source.Width;
            mb.Height = source.Height;
            mb.BorderStyle = BorderStyle.None;
            // Uses the paper's background colour, so the box looks like paper with its red label.
            mb.BackColor = paper.BackColor;
            mb.Enabled = false;




            moveBox = mb;
            workcc.Controls.Add(mb);
            mb.BringToFront();


            // Z-order: guides first, then the move box on top of them.
            horizontalPointer.BringToFront();
            verticalPointer.BringToFront();
            mb.BringToFront();

        }
        /// <summary>
        /// 设置移动的图层
        /// </summary>
        private void SetMoveLayer()
        {
            // Same stacking as in CreateMoveBox: vertical guide, horizontal guide, then the move
            // box last and topmost.
            verticalPointer.BringToFront();
            horizontalPointer.BringToFront();
            if (moveBox != null)
            {
                moveBox.BringToFront();
            }
        }


        #region Private Methods



        /// <summary>
        /// 在纸面里
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsInPaper(DragEventArgs e)
        {
            // The point is in screen coordinates; the box starts at the parent's client origin and
            // spans the paper's size less 2 pixels. The comparisons are strict, so points on the
            // edge count as outside.
            var p = new Point(e.X, e.Y);

            //纸面坐标
            Point p1 = paper.Parent.PointToScreen(new Point(0, 0));
            Point p2 = paper.Parent.PointToScreen(new Point(paper.Width - 2, paper.Height - 2));

            if (p.X > p1.X && p.X < p2.X && p.Y > p1.Y && p.Y < p2.Y)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是选择了锚点
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsAnchor(DragEventArgs e)
        {
            // Any drag without ToolStripItem data passes, so element drags pass here as well as
            // anchor drags.
            return (e.Data.GetData(typeof(ToolStripItem)) == null);
        }
        /// <summary>
        /// 是否是其它控件上的锚点
        /// </summary>
        /// <returns></returns>
        private bool IsPaperAnchor()
        {
            // Matches the paper's own resize anchors: the exact type DesignerAnchor, but not
            // linked to an element that sits on a Paper.
            return curObject.GetType().Name == "DesignerAnchor" && !IsElementAnchor();
        }

        /// <summary>
        /// 是否是元素上的锚点
        /// </summary>
        /// <returns></returns>
        private bool IsElementAnchor()
        {
            // An anchor counts as an element anchor when the parent of its linked element is a
            // Paper.
            if (curObject != null && curObject is DesignerAnchor && (curObject as DesignerAnchor).LinkElement.Parent is Paper)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是纸面上的元素
        /// </summary>
        /// <returns></returns>
        private bool IsPaperElement()
        {
            return curObject != null && curObject is DesignerElementBase && curElement != paper;
        }

        /// <summary>
        /// 重置当前拖动对象的位置
        /// </summary>
        /// <param name="e"></param>
        private void ResetCurrentObjectPosition(DragEventArgs e)
        {
            // Uses the move box location from the last dragOver rather than the drop point, so the
            // element lands where the preview showed.
            var p_screen = workcc.PointToScreen(moveBox.Location);
            curElement.SetPosition(p_screen);
            paper.HideAnchors();
            // ClearMouseWorkStatus sets curElement to null, so it has to come after SetPosition.
            ClearMouseWorkStatus();
            workcc.Refresh();

        }

        /// <summary>
        /// 重置纸面
        /// </summary>
        /// <param name="e"></param>
        private void ResetPaperSize(DragEventArgs e)
        {
            // Grows the paper by the mouse travel since the press: press at (400,300) and drop at
            // (450,280) add 50 to the width and -20 to the height.
            var changedX = e.X - m_mouseDownPosition.X;
            var changedY = e.Y - m_mouseDownPosition.Y;


            var width = this.paper.Width + changedX;
            var height = this.paper.Height + changedY;


            paper.ResetSize(width, height);
            this.ClearMouseWorkStatus();

            workcc.Refresh();
        }

        /// <summary>
        /// 根据快捷键 移动元素
        /// </summary>
        /// <param name="_direction"></param>
        private void MoveElements(string _direction)
        {
            this.paper.MoveElements(_direction);
        }

        /// <summary>
        /// 根据快捷键 重置元素大小
        /// </summary>
        /// <param name="_direction"></param>
        private void ResetElementsSize(string _direction)
        {

            // Keyboard resizing is followed by a config sync, which keyboard moves in MoveElements
            // do not do here.
            this.paper.ResetSize(_direction);
            this.paper.SyncToConfig(true);
        }

        #endregion
        #endregion

        #region 交互逻辑

        /// <summary>
        /// 显示移动状态
        /// </summary>
        /// <param name="_isOver"></param>
        private void ShowAreaStatus(bool _isOver)
        {
            // Only the move box carries the label, so anchor drags made before any element drag
            // show no status.
            if (moveBox != null)
            {
                moveBox.ForeColor = Color.Red;
                // Any non-empty text marks the over-limit state; an empty string clears it.
                moveBox.Text = _isOver ? "已超出" : "";
            }
        }
        #endregion

        #region ISDirty
        /// <summary>
        /// 获取修改状态
        /// </summary>
        /// <returns></returns>
        private bool GetModifyStatus()
        {
            // GetData comes first, because it rebuilds ElementList from the live controls.
            var curData = GetData();


            var initData = m_initData;

            // A null baseline or a different element count means modified; the equal-count check
            // also keeps the index-based loop below in range.
            if (initData == null || curData.ElementList.Count != initData.ElementList.Count) return true;


            //纸面数据
            if (initData.Width != curData.Width
            || initData.Height != curData.Height
            || initData.PageRowCount != curData.PageRowCount
            || initData.PageRowSpan != curData.PageRowSpan
            || initData.PageColCount != curData.PageColCount
            || initData.PageColSpan != curData.PageColSpan)
            {
                return true;
            }

            //背景布数据
            var margin1 = initData.Background.Margin;
            // Any change to one of the four background margins counts as a modification.
            var margin2 = curData.Background.Margin;
            if (margin1.Left != margin2.Left || margin1.Right != margin2.Right || margin1.Top != margin2.Top || margin1.Bottom != margin2.Bottom)
            {
                return true;
            }

            // Background images are compared by content through IsSamePicture.
            if (!IsSamePicture(initData.Background.Image, curData.Background.Image))
            {
                return true;
            }

            //元素数据
            for (int i = 0; i < curData.ElementList.Count; i++)
            {
                // Elements are paired by index, so this relies on the baseline having the same
                // Left,Top order that GetData gives the current list.
                var current = curData.ElementList[i];

                var initElement = initData.ElementList[i];


                // Font is compared only by size, so a change of font family alone does not count
                // here.
                if (   current.AutoSize != initElement.AutoSize
                    || current.Bold != initElement.Bold
                    || current.LineFeed != initElement.LineFeed
                    || current.ElementType != initElement.ElementType
                    || current.FieldName != initElement.FieldName
                    || current.Font.Size != initElement.Font.Size
                    || current.Width != initElement.Width
                    || current.Height != initElement.Height
                     || current.Text != initElement.Text
                    || current.TextLength != initElement.TextLength
                    || current.Top != initElement.Top
                    || current.Left != initElement.Left
                    || current.TimeFormat != initElement.TimeFormat
                     || current.DecimalPlace != initElement.DecimalPlace
                        || current.DefaultBarCodeFormat != initElement.DefaultBarCodeFormat
                        || current.PresentType != initElement.PresentType
                    )
                {
                    return true;
                }


                // Element images are compared by content, as the background is.
                if (!IsSamePicture(initElement.Image, current.Image))
                {
                    return true;
                }

            }

            // Reached only when every checked field of the paper, background and elements matches.
            return false;
        }

        /// <summary>
        /// 判断图片是否相同
        /// </summary>
        /// <param name="_src"></param>
        /// <param name="_target"></param>
        /// <returns></returns>
        private bool IsSamePicture(Image _src, Image _target)
        {
            // Both null counts as the same picture; only one null counts as different.
            if (_src == null && _target == null) return true;

            if ((_src == null && _target != null) || (_src != null && _target == null))
            {
                return false;
            }

            // Compares the bytes produced by Pic.ConvertToBytes rather than the references, so two
            // separate Image objects with equal bytes compare as the same.
            var src = Pic.ConvertToBytes(_src);
            var target = Pic.ConvertToBytes(_target);

            // A length difference ends the check before the byte-by-byte loop.
            if (src.Length != target.Length) return false;

            for (int i = 0; i < src.Length; i++)
            {
                byte b1 = src[i];
                byte b2 = target[i];
                if (b1.ToString() != b2.ToString())
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
