/*
 * A node in a checkbox tree that keeps a three-state check value consistent in both directions.
 * Setting a node's value pushes it down to all descendants. Each change then asks the parent to
 * recompute from its children, and this climbs to the root. Change notification comes from
 * NotificationObject.RaisePropertyChanged.
 */
using System;
using NorleRio.ViewModels;
using System.Collections.ObjectModel;

namespace NorleRio.CommControls.TreeViewCheckBox
{
    class TreeItem:NotificationObject
    {
        private bool? _isChecked = false;
        private bool m_IsExpanded = false;

        public TreeItem()
        {
            this.children = new ObservableCollection<TreeItem>();
        }
        public string text { get; set; }
        public string typeid { get; set; }
        public string levelid { get; set; }
        public TreeItem parent { get; set; }
        public ObservableCollection<TreeItem> children { get; set; }
        public virtual bool IsExpanded
        {
            get
            {
                return this.m_IsExpanded;
            }
            set
            {
                this.m_IsExpanded = value;
                this.RaisePropertyChanged("IsExpanded");
            }
        }
        public Nullable<bool> IsChecked
        {
            get { return _isChecked; }
            set { SetIsChecked(value, true, true); }
        }
        private void SetIsChecked(Nullable<bool> value, Boolean updateChildren, Boolean updataParent)
        {
            // Returning on an unchanged value stops the recursion once a node already holds the
            // value.
            if (value == _isChecked)
                return;
            _isChecked = value;
            // A null (mixed) value is never pushed down, so children keep their own states.
            if (updateChildren && _isChecked.HasValue)
            {
                foreach (TreeItem child in children)
                {
                    // Children get updataParent false so they don't each re-verify this node
                    // mid-loop; the parent check below runs once after all of them change.
                    child.SetIsChecked(_isChecked, true, false);
                }
            }
            if (updataParent && parent != null)
            {
                parent.VerifyCheckState();
            }
            this.RaisePropertyChanged("IsChecked");
        }
        private void VerifyCheckState()
        {
            // If all children are equal, the parent takes that value; any mismatch gives null. For
            // example, true, true, false gives null. The result is applied without touching
            // children, so it only moves upward.
            Nullable<bool> state = null;
            for (int i = 0; i < children.Count; ++i)
            {
                Nullable<bool> current = children[i].IsChecked;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            this.SetIsChecked(state, false, true);
        }
    }
}
