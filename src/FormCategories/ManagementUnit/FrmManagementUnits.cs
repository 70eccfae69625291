/*
 * List window of management units. The base list calls LoadDataIntoGrid, which asks the presenter
 * to Display. Tables arrive through the ManagementUnits setter, part of IManagementUnitsView,
 * where the grid is bound and its columns described. DeleteGrid removes the unit whose key the
 * base list holds in PrimaryKeyValue.
 */
using System;
using System.Data;
using DevExpress.XtraBars;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Presenter.Dictionary.ManagementUnit;
using PelraTo.Application.View.Dictionary;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;

namespace PelraTo.Application.WindowsForm.FormCategories.ManagementUnit
{
    /// <summary>Management unit list; rows come through ManagementUnitPresenter, detail FrmManagementUnitDetail.</summary>
    public class FrmManagementUnits : FrmBaseList, IManagementUnitsView
    {
        private readonly ManagementUnitPresenter _presenter;

        public FrmManagementUnits()
        {
            InitializeComponent();
            // The presenter gets this form as its view, so it is created only after
            // InitializeComponent has set the form up.
            _presenter = new ManagementUnitPresenter(this);
            barButtonAddNewItem.Visibility = BarItemVisibility.Always;
            barButtonEditItem.Visibility = BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = BarItemVisibility.Always;
        }

        protected override void LoadDataIntoGrid()
        {
            _presenter.Display();
        }

        protected override void DeleteGrid()
        {
            // PrimaryKeyValue is converted to long here, while the detail form parses keys as int.
            new ManagementUnitLogic().delete(Convert.ToInt64(PrimaryKeyValue));
        }

        public DataTable ManagementUnits
        {
            set
            {
                grdList.DataSource = value;
                // PopulateColumns makes one column per table field; the XtraColumn entries then
                // give captions, order and widths.
                gridView.PopulateColumns();
                AddColumn("STT", "STT", 0, 40);
                AddColumn("Code", "Mã đơn vị", 1, 80);
                AddColumn("Name", "Tên đơn vị", 2, 150);
                AddColumn("Address", "Địa chỉ", 3, 150);
                AddColumn("PhoneNumber", "Điện thoại", 4, 90);
                AddColumn("Fax", "Fax", 5, 90);
                AddColumn("Description", "Mô tả", 6, 150);
                AddColumn("IsActive", "Được sử dụng", 7, 80);
                // The ID column is kept but hidden; it is the column TablePrimaryKey names, so the
                // selected row's key can still be read.
                AddColumn("ManagementUnitID", null, 0, 0);
            }
        }

        /// <summary>A null caption hides the column.</summary>
        private void AddColumn(string name, string caption, int position, int width)
        {
            // Visibility follows the caption; for example, AddColumn("ManagementUnitID", null, 0,
            // 0) adds a hidden column.
            ColumnsCollection.Add(new XtraColumn { ColumnName = name, ColumnCaption = caption, ColumnPosition = position, ColumnWith = width, ColumnVisible = caption != null });
        }

        /// <summary>
        /// FormDetail and NamespaceForm name the detail form's class and namespace as plain
        /// strings, so renaming or moving FrmManagementUnitDetail must be matched here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentName = "Danh mục đơn vị";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Danh mục đơn vị";
            FormDetail = "FrmManagementUnitDetail";
            Name = "FrmManagementUnits";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormCategories.ManagementUnit";
            Reference = "XEM DANH MỤC ĐƠN VỊ - ID ";
            TablePrimaryKey = "ManagementUnitID";
            Size = new System.Drawing.Size(900, 500);
        }
    }
}
