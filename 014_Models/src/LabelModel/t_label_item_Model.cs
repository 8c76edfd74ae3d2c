using System;
using System.Collections.Generic;

namespace Models.LabelModel
{
    //t_label_item
[Serializable]
    public class t_label_item_Model : NotificationObject
    {
        private int _Id;
public int Id { get { return _Id; } set { _Id = value;RaisePropertyChanged("Id"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _CreatorId;
public int CreatorId { get { return _CreatorId; } set { _CreatorId = value;RaisePropertyChanged("CreatorId"); } } 

        private int _UpdatorId;
public int UpdatorId { get { return _UpdatorId; } set { _UpdatorId = value;RaisePropertyChanged("UpdatorId"); } } 

        private string _DisplayName;
public string DisplayName { get { return _DisplayName; } set { _DisplayName = value;RaisePropertyChanged("DisplayName"); } } 

        private string _FieldName;
public string FieldName { get { return _FieldName; } set { _FieldName = value;RaisePropertyChanged("FieldName"); } } 

        private string _ProjectName;
public string ProjectName { get { return _ProjectName; } set { _ProjectName = value;RaisePropertyChanged("ProjectName"); } } 

        private string _CreatorName;
public string CreatorName { get { return _CreatorName; } set { _CreatorName = value;RaisePropertyChanged("CreatorName"); } } 

        private string _UpdatorName;
public string UpdatorName { get { return _UpdatorName; } set { _UpdatorName = value;RaisePropertyChanged("UpdatorName"); } } 

        private string _canshowversion;
public string canshowversion { get { return _canshowversion; } set { _canshowversion = value;RaisePropertyChanged("canshowversion"); } } 

        private DesignerElementPresentType _PresentType;
public DesignerElementPresentType PresentType { get { return _PresentType; } set { _PresentType = value;RaisePropertyChanged("PresentType"); } } 

        private DesignerElementType _DesignerType;
public DesignerElementType DesignerType { get { return _DesignerType; } set { _DesignerType = value;RaisePropertyChanged("DesignerType"); } } 

        private bool _AutoSize;
public bool AutoSize { get { return _AutoSize; } set { _AutoSize = value;RaisePropertyChanged("AutoSize"); } } 

        private bool _IsDefault;
public bool IsDefault { get { return _IsDefault; } set { _IsDefault = value;RaisePropertyChanged("IsDefault"); } } 

        private DateTime _CreateTime;
public DateTime CreateTime { get { return _CreateTime; } set { _CreateTime = value;RaisePropertyChanged("CreateTime"); } } 

        private DateTime _UpdateTime;
public DateTime UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value;RaisePropertyChanged("UpdateTime"); } } 

}
}
