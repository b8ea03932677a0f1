// Stand-in for DevExpress (DevExpress.XtraGrid): only what AboutDialog.cs calls. The grid is a
// read-only DataGridView that shows the rows of DataSource in the view's columns and sorts them.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid {
   public enum ColumnSortMode { Value, Custom }

   public class GridControl : DataGridView {
      private List<GridColumn> _columns = new List<GridColumn>();
      private List<object> _rows = new List<object>();
      private GridColumn _sortColumn;
      private bool _ascending;

      public GridControl() {
         ReadOnly = true;
         AllowUserToAddRows = false;
         AllowUserToDeleteRows = false;
         RowHeadersVisible = false;
         AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      }

      public BaseView MainView { get; set; }
      public List<BaseView> ViewCollection { get; } = new List<BaseView>();
      public event KeyEventHandler ProcessGridKey;

      public new object DataSource {
         set {
            Columns.Clear();
            // Columns are taken from MainView only at this moment: a column added or shown later
            // appears only after DataSource is set again.
            _columns = ((GridView)MainView).Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            foreach (GridColumn column in _columns) {
               DataGridViewColumn shown = Columns[Columns.Add(column.Name, column.Caption)];
               shown.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
               shown.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
            // The rows are copied once, so later changes to the source list don't show until
            // DataSource is set again; the DevExpress grid stays bound to the source itself.
            _rows = value == null ? new List<object>() : ((IEnumerable)value).Cast<object>().ToList();
            ShowRows();
         }
      }

      private object CellValue(object row, GridColumn column) {
         return TypeDescriptor.GetProperties(row)[column.FieldName].GetValue(row);
      }

      private void ShowRows() {
         Rows.Clear();
         foreach (object row in _rows) {
            Rows.Add(_columns.Select(c => CellValue(row, c)).ToArray());
         }
      }

      // a click on a header sorts by its column, ascending, and descending on the next click
      protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e) {
         base.OnColumnHeaderMouseClick(e);
         // Any column sorts on a click here, because OptionsColumn.AllowSort is never read;
         // DevExpress honours it. No sort arrow is drawn either, since a Programmatic column shows
         // one only when SortGlyphDirection is set.
         GridColumn column = _columns[e.ColumnIndex];
         _ascending = column != _sortColumn || !_ascending;
         _sortColumn = column;
         IComparer<object> comparer = Comparer<object>.Create((a, b) => ((GridView)MainView).CompareValues(column, CellValue(a, column), CellValue(b, column)));
         _rows = (_ascending ? _rows.OrderBy(r => r, comparer) : _rows.OrderByDescending(r => r, comparer)).ToList();
         ShowRows();
      }

      // ProcessGridKey comes before the grid handles a key
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
         KeyEventArgs e = new KeyEventArgs(keyData);
         ProcessGridKey?.Invoke(this, e);
         return e.Handled || base.ProcessCmdKey(ref msg, keyData);
      }

      private bool IsTabPressed(Keys keyData) {
         return (keyData & Keys.KeyCode) == Keys.Tab;
      }

      private bool IsControlPressed(Keys keyData) {
         return (keyData & Keys.Control) == Keys.Control;
      }

      private bool IsShiftPressed(Keys keyData) {
         return (keyData & Keys.Shift) == Keys.Shift;
      }

      // moves the focus to the next or the previous control
      private void ProcessControlTab(bool forward) {
         Control container = (Control)FindForm() ?? Parent;
         container?.SelectNextControl(this, forward, true, true, true);
      }
   }
}

namespace DevExpress.XtraGrid.Columns {
   public class OptionsColumn {
      public DefaultBoolean AllowSort { get; set; }
   }

   public class GridColumn {
      public string Caption { get; set; }
      public string FieldName { get; set; }
      public string Name { get; set; }
      public ColumnSortMode SortMode { get; set; }
      public bool Visible { get; set; }
      public int VisibleIndex { get; set; }
      public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
      public FormatInfo DisplayFormat { get; } = new FormatInfo();
   }
}

namespace DevExpress.XtraGrid.Views.Base {
   public enum ShowFilterPanelMode { Never }

   public class CustomColumnSortEventArgs {
      public CustomColumnSortEventArgs(GridColumn column, object value1, object value2) {
         Column = column;
         Value1 = value1;
         Value2 = value2;
      }

      public GridColumn Column { get; }
      public object Value1 { get; }
      public object Value2 { get; }
      public int Result { get; set; }
      public bool Handled { get; set; }
   }

   public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

   public class BaseView : ISupportInitialize {
      public GridControl GridControl { get; set; }
      public string Name { get; set; }

      void ISupportInitialize.BeginInit() { }
      void ISupportInitialize.EndInit() { }
   }
}

namespace DevExpress.XtraGrid.Views.Grid {
   public enum DrawFocusRectStyle { None }

   public class GridOptionsBehavior {
      public bool Editable { get; set; }
   }

   public class GridOptionsCustomization {
      public bool AllowFilter { get; set; }
      public bool AllowGroup { get; set; }
   }

   public class GridOptionsMenu {
      public bool EnableColumnMenu { get; set; }
   }

   public class GridOptionsSelection {
      public bool EnableAppearanceFocusedCell { get; set; }
   }

   public class GridOptionsView {
      public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
      public bool ShowGroupPanel { get; set; }
      public bool ShowIndicator { get; set; }
   }

   /// <summary>
   /// The option objects below only store what they are given, and the grid never reads them, while
   /// DevExpress applies each one; for example, the grid here is always read-only, whatever
   /// Editable says.
   /// </summary>
   public class GridView : BaseView {
      public List<GridColumn> Columns { get; } = new List<GridColumn>();
      public DrawFocusRectStyle FocusRectStyle { get; set; }
      public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
      public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
      public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
      public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
      public GridOptionsView OptionsView { get; } = new GridOptionsView();
      public event CustomColumnSortEventHandler CustomColumnSort;

      // the order of two values of a column: by value, or through CustomColumnSort for SortMode Custom
      internal int CompareValues(GridColumn column, object value1, object value2) {
         if (column.SortMode == ColumnSortMode.Custom) {
            CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, value1, value2);
            CustomColumnSort?.Invoke(this, e);
            if (e.Handled) {
               return e.Result;
            }
         }
         return Comparer.Default.Compare(value1, value2);
      }
   }
}
