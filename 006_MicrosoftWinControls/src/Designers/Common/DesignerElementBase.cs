/*
 * Provides a base UserControl for items on a label design surface. A Paper subclass acts as the
 * surface, and every other instance is a child element placed on it. A left press on an element
 * records its start position and the click offset, and reports the screen point to both the
 * LabelDesigner and the parent Paper. With Ctrl held, the press toggles the element's anchors;
 * otherwise it starts the Paper's mouse work status, and mouse-up clears that status on both.
 * Anchors are DesignerAnchor controls kept in m_anchors by direction name and added to the
 * element's parent, so they sit beside the element rather than inside it. ShowAnchors lays them
 * out from Bounds and FocusAnchors, and when it makes them visible it raises AfterDataChanged or,
 * for elements, starts a Paper sync.
 */
using Microsoft.WinControls.ComModel;
using Models.LabelModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using PresentType = Models.LabelModel.DesignerElementPresentType;
using Microsoft.WinControls.Designers.Element;

namespace Microsoft.WinControls.Designers.Common
{
    public class DesignerElementBase : UserControl
    {
        #region properties
        public EventHandler AfterDataChanged { get; set; }
        /// <summary>
        /// Resolves the surface: a Paper returns itself, and any other instance returns its Parent
        /// cast to Paper. That is null when there is no parent or the parent is not a Paper.
        /// </summary>
        private Paper Paper
        {
            get
            {
                if (!(this is Paper))
                {
                    return this.Parent as Paper;
                }
                else
                {
                    return this as Paper;
                }
            }
        }
        public LabelDesigner Designer { get; set; }
        /// <summary>
        /// Comma-separated anchor keys (t, b, l, r, lt, rt, lb, rb) read by ShowAnchors; null or
        /// empty means all eight anchors are created.
        /// </summary>
        public string FocusAnchors { get; set; }
        public OffsetData MouseOffset { get; set; }
        /// <summary>
        /// True only when at least one anchor exists and the first one in the dictionary is
        /// visible. HideAnchors hides every stored anchor and ShowAnchors(true) shows every listed
        /// one, so checking the first is enough while FocusAnchors does not change.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                if (m_anchors.Count > 0 && m_anchors.Values.First().Visible)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Anchors keyed by direction name such as "top" or "left-bottom"; CreateAnchor creates
        /// each one once, then reuses and repositions it.
        /// </summary>
        private Dictionary<string, DesignerAnchor> m_anchors = new Dictionary<string, DesignerAnchor>();
        public bool IsCanMove { get; set; }
        /// <summary>
        /// False for a Paper and true for everything else; the mouse handlers use it so that
        /// presses on the surface itself do not start element work.
        /// </summary>
        public bool IsElement
        {
            get
            {
                if (this is Paper)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Counts left-button presses on an element; OnMouseDown increments it.
        /// </summary>
        public long m_clickIndex = 0;
        public long ClickIndex
        {
            get
            {
                return m_clickIndex;
            }
            set
            {
                m_clickIndex = value;
            }
        }
        /// <summary>
        /// Location captured at the start of a left-button press, before any move.
        /// </summary>
        public Point InitPosition { get; set; }
        public DesignerElementConfig Config { get; set; }
        #endregion properties

        #region functions

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_designer"></param>
        public DesignerElementBase(LabelDesigner _designer)
        {
            // OnMouseDown, OnMouseUp and newly created anchors all use Designer, so an element
            // needs this constructor or a later Designer assignment.
            this.Designer = _designer;
            InitializeComponent();
            // 启动时不闪烁
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        /// <summary>
        /// Parameterless form; Designer stays null until it is assigned.
        /// </summary>
        public DesignerElementBase()
        {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        float _angle;
        [Browsable(true)]
        [Description("The angle to rotate the text")]
        [Category("Appearance")]
        [DefaultValue("0")]
        public float Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
                // Invalidating queues a repaint so the control is drawn again with the new angle.
                this.Invalidate();
            }
        }

        public TextAlign TextAlign { get; set; }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void anchor_mouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press starts drag-and-drop, with the anchor control itself as the data
            // and Copy or Move allowed.
            if (e.Button == MouseButtons.Left)
            {
                (sender as Control).DoDragDrop(sender as Control, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }
        /// <summary>
        /// Shows the anchors and, through the default argument, lets AfterDataChanged or the Paper
        /// sync run.
        /// </summary>
        public void SetFoucs()
        {
            ShowAnchors(true);
        }

        /// <summary>
        /// 显示锚点
        /// </summary>
        internal void ShowAnchors(bool _isCallOperateChanged = true)
        {
            // Each of these wrappers picks the flags for the private overload: this one makes
            // anchors visible, while RefreshAnchors only moves and resizes them.
            ShowAnchors(true, _isCallOperateChanged);
        }
        /// <summary>
        /// 重新设置锚点的位置
        /// </summary>
        internal void RefreshAnchors()
        {
            // Passing false for visibility repositions existing anchors without showing hidden
            // ones. The notify flag then has no effect, because it is only checked when visibility
            // is set.
            ShowAnchors(false, true);
        }

        internal void HideAnchors()
        {
            // Repositions every anchor first so they stay aligned with the element, then hides
            // them all and repaints.
            ShowAnchors(false, true);
            foreach (var key in m_anchors)
            {
                key.Value.Visible = false;
            }
            this.Refresh();
        }

        /// <summary>
        /// FocusAnchors is a comma-separated list such as "t,b,lt". A key must equal a whole entry,
        /// so in "lt,rt" the key "t" is not matched.
        /// </summary>
        internal bool IsExistAnchor(string _key)
        {
            var configAnchors = this.FocusAnchors;
            if (string.IsNullOrEmpty(configAnchors))
            {
                return false;
            }
            return configAnchors.Split(',').Any(item => item.Trim() == _key);
        }

        /// <summary>
        /// Treats the screen point as the element's new top-left corner, converts it into parent
        /// client coordinates, and requires the whole element to fit inside the parent. For
        /// example, in a parent 200 wide, an element 50 wide fits at X 150 (150 + 50 = 200) but not
        /// at X 151.
        /// </summary>
        internal bool IsValidatePosition(Point _screenPoint)
        {
            var targetPoint = this.Parent.PointToClient(_screenPoint);
            if (targetPoint.X < 0 || targetPoint.X + this.Width > this.Parent.Width)
            {
                return false;
            }
            if (targetPoint.Y < 0 || targetPoint.Y + this.Height > this.Parent.Height)
            {
                return false;
            }
            return true;
        }

        internal void SetPosition(Point _screenPoint)
        {
            if (this.IsValidatePosition(_screenPoint))
            {
                // Anchors are repositioned only after a move that passed the check; an
                // out-of-bounds point leaves both the element and its anchors where they were.
                this.Location = this.Parent.PointToClient(_screenPoint);
                this.RefreshAnchors();
            }
        }

        internal void Delete()
        {
            // Anchors live in the parent's control collection, not the element's, so each one is
            // removed from its own Parent separately or it would stay on the surface.
            this.Parent.Controls.Remove(this);
            foreach (var anchor in m_anchors.Values)
            {
                anchor.Parent.Controls.Remove(anchor);
            }
        }


        /// <summary>
        /// 获取设置内容 
        /// </summary>
        /// <returns>返回**content类型</returns>
        public virtual object GetContent()
        {
            // The base returns null; subclasses can override it to return their content object.
            return null;
        }

        /// <summary>
        /// 重新设置尺寸
        /// </summary>
        public virtual void ResetAutoSize()
        {
        }
        #endregion functions

        #region events

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Focus is taken for any button and for the Paper too; everything after the guard
            // applies only to a left press on an element.
            this.Focus();
            if (e.Button != MouseButtons.Left || !this.IsElement)
            {
                return;
            }
            this.InitPosition = this.Location;
            this.ClickIndex += 1;
            // The press is converted to screen coordinates so Designer and Paper receive the same
            // point whichever control got the event.
            var pt = this.PointToScreen(e.Location);
            Designer.SetMouseDownPosition(pt);
            this.Paper.SetMouseDownPosition(pt);
            // Cursor offset inside the element: a press at (12, 5) stores OffsetX 12 and OffsetY
            // 5.
            this.MouseOffset = new OffsetData()
            {
                OffsetX = e.X,
                OffsetY = e.Y,
            };
            // Ctrl+click toggles this element's anchors without handing it to the Paper; a plain
            // click starts the Paper's mouse work status with this element instead.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (this.IsFocused)
                {
                    this.HideAnchors();
                }
                else
                {
                    this.ShowAnchors(); //按ctrl点击
                }
            }
            else
            {
                this.Paper.StartMouseWorkStatus(this);
            }
            // Brings the element above overlapping siblings; CreateAnchor brings each anchor to
            // the front separately.
            this.BringToFront();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Mirrors OnMouseDown: the designer and the Paper both clear their work status, then
            // SetAssistFoucs is called on the Paper.
            if (e.Button == MouseButtons.Left && this.IsElement)
            {
                Designer.ClearMouseWorkStatus();
                this.Paper.ClearMouseWorkStatus();
                this.Paper.SetAssistFoucs();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A 10-pixel minimum width and height applies to every type except one whose runtime
            // type name is LineElement, compared as a string. Setting Width or Height here raises
            // OnSizeChanged again, and that nested call finds the size already valid.
            if (this.GetType().Name != "LineElement")
            {
                if (this.Width < 10)
                {
                    this.Width = 10;
                }
                if (this.Height < 10)
                {
                    this.Height = 10;
                }
            }
            // Runs after the clamp so subclasses size themselves from the corrected dimensions.
            this.ResetAutoSize();
        }

        /// <summary>
        /// Invoked by name through UIAssistor after anchors are shown. The Paper sync runs only
        /// when a handler is attached to AfterDataChanged, although the handler itself is not
        /// invoked here.
        /// </summary>
        protected void CallAfterSelect()
        {
            this.Focus();
            if (this.AfterDataChanged != null)
            {
                this.Paper.SyncToConfig(true);
            }
        }

        /// <summary>
        /// Builds one AnchorData per wanted direction and passes each to CreateAnchor. Edge anchors
        /// span the element's whole side and are IconSize thick. Corner anchors leave Width and
        /// Height at zero, so CreateAnchor makes them IconSize squares. Nothing happens without a
        /// parent, because anchors are placed in the parent.
        /// </summary>
        private void ShowAnchors(bool _isSetVisble, bool _isCallAfterOperate)
        {
            if (this.Parent == null)
            {
                return;
            }
            var configAnchors = this.FocusAnchors;
            var anchorSize = DesignerAnchor.IconSize;

            List<AnchorData> list = new List<AnchorData>();
            var isCreateAll = string.IsNullOrEmpty(configAnchors);
            // If IconSize were 6 and Bounds were (40, 30, 100, 20), the top anchor would sit at
            // (40, 24) sized 100 by 6, and the right anchor at (140, 30) sized 6 by 20.
            if (isCreateAll || this.IsExistAnchor("t"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "top",
                    X = this.Bounds.X,
                    Y = this.Bounds.Y - anchorSize,
                    Width = this.Width,
                    Height = anchorSize,
                    Cursor = Cursors.SizeNS
                });
            }
            if (isCreateAll || this.IsExistAnchor("b"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "bottom",
                    X = this.Bounds.X,
                    Y = this.Bounds.Y + this.Height,
                    Width = this.Width,
                    Height = anchorSize,
                    Cursor = Cursors.SizeNS
                });
            }
            if (isCreateAll || this.IsExistAnchor("l"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "left",
                    X = this.Bounds.X - anchorSize,
                    Y = this.Bounds.Y,
                    Width = anchorSize,
                    Height = this.Height,
                    Cursor = Cursors.SizeWE
                });
            }
            if (isCreateAll || this.IsExistAnchor("r"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "right",
                    X = this.Bounds.X + this.Width,
                    Y = this.Bounds.Y,
                    Width = anchorSize,
                    Height = this.Height,
                    Cursor = Cursors.SizeWE
                });
            }
            // Corner entries set no size, which sends them down CreateAnchor's zero-size branch.
            if (isCreateAll || this.IsExistAnchor("lt"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "left-top",
                    X = this.Bounds.X - anchorSize,
                    Y = this.Bounds.Y - anchorSize,
                    Cursor = Cursors.SizeNWSE
                });
            }
            if (isCreateAll || this.IsExistAnchor("rt"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "right-top",
                    X = this.Bounds.X + this.Width,
                    Y = this.Bounds.Y - anchorSize,
                    Cursor = Cursors.SizeNESW
                });
            }
            if (isCreateAll || this.IsExistAnchor("lb"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "left-bottom",
                    X = this.Bounds.X - anchorSize,
                    Y = this.Bounds.Y + this.Height,
                    Cursor = Cursors.SizeNESW
                });
            }
            if (isCreateAll || this.IsExistAnchor("rb"))
            {
                list.Add(new AnchorData()
                {
                    Dictrection = "right-bottom",
                    X = this.Bounds.X + this.Width,
                    Y = this.Bounds.Y + this.Height,
                    Cursor = Cursors.SizeNWSE
                });
            }
            foreach (var item in list)
            {
                this.CreateAnchor(item, _isSetVisble);
            }

            // A Paper repaints itself after its anchors move.
            if (this is Paper)
            {
                this.Refresh();
            }
            // Notifies only when anchors were made visible, a handler exists, the anchors really
            // are visible, and the caller allowed it. A Paper raises AfterDataChanged directly; an
            // element passes the CallAfterSelect name to UIAssistor.AsyncNotRepeatCall with the
            // Paper and 250 as arguments.
            if (_isSetVisble && this.AfterDataChanged != null && IsFocused && _isCallAfterOperate)
            {
                if (this is Paper)
                {
                    this.AfterDataChanged(this, null);//焦点必须在纸张上的时候触发，如果正在拖动元素，则不需要
                }
                else
                {
                    UIAssistor.AsyncNotRepeatCall(this.Paper, this, "CallAfterSelect", null, 250);
                }
            }
        }

        /// <summary>
        /// Creates the anchor for a direction on first use, registers it in m_anchors and adds it
        /// to the parent; later calls reuse it. This method only ever switches visibility on, so
        /// hiding is left to HideAnchors.
        /// </summary>
        private void CreateAnchor(AnchorData _data, bool _visible)
        {
            if (this.Parent == null)
            {
                return;
            }
            DesignerAnchor mouseAnchor = null;
            if (!m_anchors.ContainsKey(_data.Dictrection))
            {
                mouseAnchor = new DesignerAnchor(_data);
                mouseAnchor.BackColor = Color.Transparent;
                mouseAnchor.Designer = Designer;
                m_anchors.Add(_data.Dictrection, mouseAnchor);
                // Added to the element's parent so the anchor can sit outside the element's
                // bounds.
                this.Parent.Controls.Add(mouseAnchor);
            }
            else
            {
                mouseAnchor = m_anchors[_data.Dictrection];
            }
            if (_data.Width > 0 && _data.Height > 0)
            {
                mouseAnchor.Width = _data.Width;
                mouseAnchor.Height = _data.Height;
            }
            else
            {
                mouseAnchor.Width = DesignerAnchor.IconSize;
                mouseAnchor.Height = DesignerAnchor.IconSize;
            }
            if (_visible)
            {
                mouseAnchor.Visible = true;
            }
            mouseAnchor.Left = _data.X;
            mouseAnchor.Top = _data.Y;
            mouseAnchor.Cursor = _data.Cursor;
            mouseAnchor.BringToFront();
            // Set on every call, tying the anchor back to this element.
            mouseAnchor.LinkElement = this;
        }
        /// <summary>
        /// 设置大小
        /// </summary>
        /// <param name="e"></param>
        private void SetSize(KeyEventArgs e)
        {
            // Arrow keys resize by one pixel. Right and Down grow; Left and Up shrink, but not
            // below 1. When IsCanMove is set and the element is not already at 0, Left and Up also
            // shift the element by one. The anchors are shown again afterwards.
            var key = e.KeyCode;
            switch (key)
            {
                case Keys.Left:
                    if (IsCanMove && this.Left > 0)
                    {
                        this.Left--;
                    }
                    if (this.Width > 1)
                    {
                        this.Width--;
                    }
                    break;
                case Keys.Right:
                    this.Width++;
                    break;
                case Keys.Up:
                    if (IsCanMove && this.Top > 0)
                    {
                        this.Top--;
                    }
                    if (this.Height > 1)
                    {
                        this.Height--;
                    }
                    break;
                case Keys.Down:
                    this.Height++;
                    break;
            }
            ShowAnchors();
        }

        #endregion events

        #region Component Designer generated code    设计器生成

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DesignerElementBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DesignerElementBase";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DesignerElementBase_KeyUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DesignerElementBase_MouseDoubleClick);
            this.Load += new System.EventHandler(this.DesignerElementBase_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion Component Designer generated code 设计器生成

        private void DesignerElementBase_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the hosting form see key events before the focused control; it is
            // set only if the control is already on a form when it loads.
            if (this.ParentForm != null)
            {
                this.ParentForm.KeyPreview = true;
            }
        }

        private void DesignerElementBase_KeyUp(object sender, KeyEventArgs e)
        {
        }
//修改标签配置字典项
        private void DesignerElementBase_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click edits only LabelElement instances whose config is not marked IsDefault.
            // The form is reached through dynamic, so it must expose UpdateLabelField accepting
            // the LabelFieldId; otherwise a RuntimeBinderException is thrown at run time.
            var element = sender as LabelElement;
            if (element == null)
            {
                return;
            }
            if (element.Config.IsDefault)
            {
                return;
            }
            dynamic parentForm = this.ParentForm;
            var labelText = parentForm.UpdateLabelField(element.Config.LabelFieldId);
            // A null or blank result keeps the old text; any other result updates both the config
            // and the displayed element text.
            if (!string.IsNullOrWhiteSpace(labelText))
            {
                element.Config.Text = labelText;
                element.Text = labelText;
            }
        }

    }
}
