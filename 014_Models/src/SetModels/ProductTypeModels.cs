/*
 * Adds tree behaviour to t_bi_type_Model so a hierarchy of these records can be bound: expansion
 * state, a child list and display text, each notifying on assignment.
 */
using System;
using System.Collections.ObjectModel;
using Models.DBModels;

namespace Models.SetModels
{
    [Serializable]
    public class ProductTypeModels : t_bi_type_Model
    {
        private bool _IsExpanded;
        /// <summary>
        /// The child list exists from construction, so children can be added without a null check.
        /// A node with no children has an empty collection, not null.
        /// </summary>
        private ObservableCollection<ProductTypeModels> _Children = new ObservableCollection<ProductTypeModels>();
        public virtual bool IsExpanded
        {
            get { return _IsExpanded; }
            set
            {
                _IsExpanded = value;
                this.RaisePropertyChanged("IsExpanded");
            }
        }
        public virtual ObservableCollection<ProductTypeModels> Children
        {
            get { return _Children; }
            set
            {
                _Children = value;
                this.RaisePropertyChanged("Children");
            }
        }
        private string _Showname;
        public string Showname
        {
            get { return _Showname; }
            set
            {
                _Showname = value;
                this.RaisePropertyChanged("Showname");
            }
        }
    }
}
