using System;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.IO;

[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
public class AboutDialog : XtraForm {
   private DevExpress.XtraEditors.SimpleButton _cmdOK;
   private DevExpress.XtraGrid.GridControl _grc;
   private DevExpress.XtraGrid.Views.Grid.GridView _grv;
   private DevExpress.XtraGrid.Columns.GridColumn _grcModule;
   private DevExpress.XtraGrid.Columns.GridColumn _grcVersion;
   private DevExpress.XtraGrid.Columns.GridColumn _grcDate;
   private DevExpress.XtraGrid.Columns.GridColumn _grcPath;
   private DevExpress.XtraLayout.LayoutControl _layout;
   private DevExpress.XtraEditors.PanelControl panelControl2;
   private DevExpress.XtraLayout.LayoutControlGroup _Root;
   private DevExpress.XtraLayout.LayoutControlItem _layoutHeader;
   private System.Windows.Forms.PictureBox _pic;
   private DevExpress.XtraEditors.PanelControl panelControl3;
   private DevExpress.XtraLayout.LayoutControlItem _layoutOK;
   private DevExpress.XtraEditors.MemoEdit _memoDescription;
   protected DevExpress.XtraLayout.LayoutControlItem descriptionItem;
   private DevExpress.XtraEditors.LabelControl _lblTitle;
   protected DevExpress.XtraLayout.LayoutControlItem gridItem;
   private DevExpress.XtraEditors.LabelControl _lblVersion;
   private DevExpress.XtraEditors.SimpleButton _cmdLicensing;
   private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
   private DevExpress.XtraLayout.LayoutControlItem _layoutLicensing;
   private System.ComponentModel.Container components;
   private bool bCanLicense;
   private static System.Resources.ResourceManager resourceMan;
   private static System.Globalization.CultureInfo resourceCulture;
   private DevExpress.XtraEditors.HyperlinkLabelControl _hypPurchases;
   private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

   public AboutDialog() {
      InitializeComponent();
   }

   public AboutDialog(Bitmap __bmp, Icon __ico, string __productTitle, string __productVersion, string __description, string __purchasesUrl) {
      InitializeComponent();

      // logo image
      _pic.Image = __bmp;

      // form icon
      Icon = __ico;

      // title
      Text = "About " + __productTitle;
      _lblTitle.Text = __productTitle;

      // version
      _lblVersion.Text = __productVersion;

      // description
      _memoDescription.Text = __description;

      // purcahses page
      PurchaseUrl = __purchasesUrl;

      // get currently loaded assemblies
      try {
         // create collection for binding
         List<AssemblyEntry> list = new List<AssemblyEntry>();

         // for each assembly, gather details and add to collection
         foreach (Assembly assy in AppDomain.CurrentDomain.GetAssemblies()) {
            // prepare variables
            string name = assy.GetName(false).Name;
            Version info = assy.GetName().Version;
            var date = assy.IsDynamic || (assy.Location == null || assy.Location.Trim().Length == 0) ? null : new DateTime?(File.GetCreationTime(assy.Location));
            string path = assy.IsDynamic || assy.Location == null ? "" : assy.Location;
            var row = new AssemblyEntry(name, new AssemblyVersion(info), date, path);
            list.Add(row);

            foreach (Module mod in assy.GetLoadedModules(true)) {
            }
         }

         _grc.DataSource = list;
      } catch (Exception) { throw; }
      _cmdOK.Select();
   }

   public string PurchaseUrl { set { _hypPurchases.Text = "<href=\"" + value + "\">" + value + "</href>"; } }
   public bool ShowLicensing { get { return bCanLicense; } set { bCanLicense = value; } }
   public event EventHandler LicensingChanged;

   protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
      this._grc = new DevExpress.XtraGrid.GridControl();
      this._grv = new DevExpress.XtraGrid.Views.Grid.GridView();
      this._grcModule = new DevExpress.XtraGrid.Columns.GridColumn();
      this._grcVersion = new DevExpress.XtraGrid.Columns.GridColumn();
      this._grcDate = new DevExpress.XtraGrid.Columns.GridColumn();
      this._grcPath = new DevExpress.XtraGrid.Columns.GridColumn();
      this._cmdOK = new DevExpress.XtraEditors.SimpleButton();
      this._layout = new DevExpress.XtraLayout.LayoutControl();
      this._cmdLicensing = new DevExpress.XtraEditors.SimpleButton();
      this._memoDescription = new DevExpress.XtraEditors.MemoEdit();
      this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this._lblVersion = new DevExpress.XtraEditors.LabelControl();
      this._lblTitle = new DevExpress.XtraEditors.LabelControl();
      this._pic = new System.Windows.Forms.PictureBox();
      this._Root = new DevExpress.XtraLayout.LayoutControlGroup();
      this._layoutHeader = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutOK = new DevExpress.XtraLayout.LayoutControlItem();
      this.descriptionItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.gridItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this._layoutLicensing = new DevExpress.XtraLayout.LayoutControlItem();
      this._hypPurchases = new DevExpress.XtraEditors.HyperlinkLabelControl();
      this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this._grc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._grv)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layout)).BeginInit();
      this._layout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._memoDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
      this.panelControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._pic)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._Root)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutHeader)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutOK)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.descriptionItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutLicensing)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
      this.SuspendLayout();
      // 
      // _grc
      // 
      this._grc.Location = new System.Drawing.Point(12, 182);
      this._grc.MainView = this._grv;
      this._grc.Name = "_grc";
      this._grc.Size = new System.Drawing.Size(679, 297);
      this._grc.TabIndex = 2;
      this._grc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._grv});
      this._grc.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this._grc_ProcessGridKey);
      // 
      // _grv
      // 
      this._grv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._grcModule,
            this._grcVersion,
            this._grcDate,
            this._grcPath});
      this._grv.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this._grv.GridControl = this._grc;
      this._grv.Name = "_grv";
      this._grv.OptionsBehavior.Editable = false;
      this._grv.OptionsCustomization.AllowFilter = false;
      this._grv.OptionsCustomization.AllowGroup = false;
      this._grv.OptionsMenu.EnableColumnMenu = false;
      this._grv.OptionsSelection.EnableAppearanceFocusedCell = false;
      this._grv.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this._grv.OptionsView.ShowGroupPanel = false;
      this._grv.OptionsView.ShowIndicator = false;
      this._grv.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this._grv_CustomColumnSort);
      // 
      // _grcModule
      // 
      this._grcModule.Caption = "Assembly";
      this._grcModule.FieldName = "Name";
      this._grcModule.Name = "_grcModule";
      this._grcModule.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      this._grcModule.Visible = true;
      this._grcModule.VisibleIndex = 0;
      // 
      // _grcVersion
      // 
      this._grcVersion.Caption = "Version";
      this._grcVersion.FieldName = "Version";
      this._grcVersion.Name = "_grcVersion";
      this._grcVersion.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this._grcVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      this._grcVersion.Visible = true;
      this._grcVersion.VisibleIndex = 1;
      // 
      // _grcDate
      // 
      this._grcDate.Caption = "Date";
      this._grcDate.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
      this._grcDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this._grcDate.FieldName = "Date";
      this._grcDate.Name = "_grcDate";
      this._grcDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      this._grcDate.Visible = true;
      this._grcDate.VisibleIndex = 2;
      // 
      // _grcPath
      // 
      this._grcPath.Caption = "Path";
      this._grcPath.FieldName = "Path";
      this._grcPath.Name = "_grcPath";
      this._grcPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      this._grcPath.Visible = true;
      this._grcPath.VisibleIndex = 3;
      // 
      // _cmdOK
      // 
      this._cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this._cmdOK.Location = new System.Drawing.Point(0, 0);
      this._cmdOK.Name = "_cmdOK";
      this._cmdOK.Size = new System.Drawing.Size(75, 23);
      this._cmdOK.TabIndex = 0;
      this._cmdOK.Text = "O&K";
      this._cmdOK.Click += new System.EventHandler(this._cmdOK_Click);
      // 
      // _layout
      // 
      this._layout.AllowCustomization = false;
      this._layout.Controls.Add(this._cmdLicensing);
      this._layout.Controls.Add(this._memoDescription);
      this._layout.Controls.Add(this.panelControl3);
      this._layout.Controls.Add(this.panelControl2);
      this._layout.Controls.Add(this._grc);
      this._layout.Controls.Add(this._hypPurchases);
      this._layout.Dock = System.Windows.Forms.DockStyle.Fill;
      this._layout.Location = new System.Drawing.Point(0, 0);
      this._layout.Name = "_layout";
      this._layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(993, 234, 627, 585);
      this._layout.OptionsFocus.EnableAutoTabOrder = false;
      this._layout.Root = this._Root;
      this._layout.Size = new System.Drawing.Size(703, 526);
      this._layout.TabIndex = 0;
      this._layout.Text = "layoutControl1";
      // 
      // _cmdLicensing
      // 
      this._cmdLicensing.Location = new System.Drawing.Point(535, 491);
      this._cmdLicensing.MaximumSize = new System.Drawing.Size(75, 23);
      this._cmdLicensing.MinimumSize = new System.Drawing.Size(75, 23);
      this._cmdLicensing.Name = "_cmdLicensing";
      this._cmdLicensing.Size = new System.Drawing.Size(75, 23);
      this._cmdLicensing.StyleController = this._layout;
      this._cmdLicensing.TabIndex = 4;
      this._cmdLicensing.Text = "&Licensing";
      this._cmdLicensing.Click += new System.EventHandler(this._cmdLicensing_Click);
      // 
      // _memoDescription
      // 
      this._memoDescription.EditValue = "product description will go here";
      this._memoDescription.Location = new System.Drawing.Point(12, 82);
      this._memoDescription.Name = "_memoDescription";
      this._memoDescription.Properties.ReadOnly = true;
      this._memoDescription.Size = new System.Drawing.Size(679, 94);
      this._memoDescription.StyleController = this._layout;
      this._memoDescription.TabIndex = 1;
      // 
      // panelControl3
      // 
      this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl3.Controls.Add(this._cmdOK);
      this.panelControl3.Location = new System.Drawing.Point(616, 491);
      this.panelControl3.MinimumSize = new System.Drawing.Size(0, 23);
      this.panelControl3.Name = "panelControl3";
      this.panelControl3.Size = new System.Drawing.Size(75, 23);
      this.panelControl3.TabIndex = 3;
      // 
      // panelControl2
      // 
      this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl2.Controls.Add(this._lblVersion);
      this.panelControl2.Controls.Add(this._lblTitle);
      this.panelControl2.Controls.Add(this._pic);
      this.panelControl2.Location = new System.Drawing.Point(12, 12);
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new System.Drawing.Size(679, 64);
      this.panelControl2.TabIndex = 0;
      // 
      // _lblVersion
      // 
      this._lblVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblVersion.Appearance.Options.UseFont = true;
      this._lblVersion.Location = new System.Drawing.Point(68, 38);
      this._lblVersion.Name = "_lblVersion";
      this._lblVersion.Size = new System.Drawing.Size(61, 23);
      this._lblVersion.TabIndex = 1;
      this._lblVersion.Text = "Version";
      // 
      // _lblTitle
      // 
      this._lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblTitle.Appearance.Options.UseFont = true;
      this._lblTitle.Location = new System.Drawing.Point(68, 0);
      this._lblTitle.Name = "_lblTitle";
      this._lblTitle.Size = new System.Drawing.Size(150, 33);
      this._lblTitle.TabIndex = 0;
      this._lblTitle.Text = "Product Title";
      // 
      // _pic
      // 
      this._pic.Image = ((System.Drawing.Image)(resources.GetObject("_pic.Image")));
      this._pic.Location = new System.Drawing.Point(0, 0);
      this._pic.Name = "_pic";
      this._pic.Size = new System.Drawing.Size(64, 64);
      this._pic.TabIndex = 0;
      this._pic.TabStop = false;
      // 
      // _Root
      // 
      this._Root.CustomizationFormText = "layoutControlGroup1";
      this._Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this._Root.GroupBordersVisible = false;
      this._Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layoutHeader,
            this._layoutOK,
            this.descriptionItem,
            this.gridItem,
            this.emptySpaceItem1,
            this._layoutLicensing,
            this.layoutControlItem4});
      this._Root.Name = "Root";
      this._Root.Padding = new DevExpress.XtraLayout.Utils.Padding(9, 9, 9, 9);
      this._Root.Size = new System.Drawing.Size(703, 526);
      this._Root.TextVisible = false;
      // 
      // _layoutHeader
      // 
      this._layoutHeader.Control = this.panelControl2;
      this._layoutHeader.CustomizationFormText = "layoutControlItem1";
      this._layoutHeader.Location = new System.Drawing.Point(0, 0);
      this._layoutHeader.MaxSize = new System.Drawing.Size(0, 70);
      this._layoutHeader.MinSize = new System.Drawing.Size(300, 70);
      this._layoutHeader.Name = "layoutControlItem1";
      this._layoutHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this._layoutHeader.Size = new System.Drawing.Size(685, 70);
      this._layoutHeader.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this._layoutHeader.TextSize = new System.Drawing.Size(0, 0);
      this._layoutHeader.TextVisible = false;
      // 
      // _layoutOK
      // 
      this._layoutOK.Control = this.panelControl3;
      this._layoutOK.CustomizationFormText = "layoutControlItem2";
      this._layoutOK.Location = new System.Drawing.Point(604, 473);
      this._layoutOK.MaxSize = new System.Drawing.Size(81, 35);
      this._layoutOK.MinSize = new System.Drawing.Size(81, 35);
      this._layoutOK.Name = "layoutControlItem2";
      this._layoutOK.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 9, 3);
      this._layoutOK.Size = new System.Drawing.Size(81, 35);
      this._layoutOK.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this._layoutOK.TextSize = new System.Drawing.Size(0, 0);
      this._layoutOK.TextVisible = false;
      // 
      // _layoutLicensing
      // 
      this._layoutLicensing.Control = this._cmdLicensing;
      this._layoutLicensing.Location = new System.Drawing.Point(523, 473);
      this._layoutLicensing.Name = "_layoutLicensing";
      this._layoutLicensing.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 9, 3);
      this._layoutLicensing.Size = new System.Drawing.Size(81, 35);
      this._layoutLicensing.TextSize = new System.Drawing.Size(0, 0);
      this._layoutLicensing.TextVisible = false;
      // 
      // descriptionItem
      // 
      this.descriptionItem.Control = this._memoDescription;
      this.descriptionItem.CustomizationFormText = "layoutControlItem3";
      this.descriptionItem.Location = new System.Drawing.Point(0, 70);
      this.descriptionItem.MaxSize = new System.Drawing.Size(0, 100);
      this.descriptionItem.MinSize = new System.Drawing.Size(300, 100);
      this.descriptionItem.Name = "_lciDescription";
      this.descriptionItem.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.descriptionItem.Size = new System.Drawing.Size(685, 100);
      this.descriptionItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.descriptionItem.TextSize = new System.Drawing.Size(0, 0);
      this.descriptionItem.TextVisible = false;
      // 
      // gridItem
      // 
      this.gridItem.Control = this._grc;
      this.gridItem.CustomizationFormText = "layoutControlItem4";
      this.gridItem.Location = new System.Drawing.Point(0, 170);
      this.gridItem.MinSize = new System.Drawing.Size(300, 156);
      this.gridItem.Name = "_lciGrid";
      this.gridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.gridItem.Size = new System.Drawing.Size(685, 303);
      this.gridItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.gridItem.TextSize = new System.Drawing.Size(0, 0);
      this.gridItem.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(135, 473);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(388, 35);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // _hypPurchases
      // 
      this._hypPurchases.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._hypPurchases.Appearance.Options.UseFont = true;
      this._hypPurchases.Location = new System.Drawing.Point(12, 498);
      this._hypPurchases.Name = "_hypPurchases";
      this._hypPurchases.Size = new System.Drawing.Size(129, 16);
      this._hypPurchases.StyleController = this._layout;
      this._hypPurchases.TabIndex = 5;
      this._hypPurchases.Text = "hyperlinkLabelControl1";
      this._hypPurchases.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this._hypPurchases_Click);
      // 
      // layoutControlItem4
      // 
      this.layoutControlItem4.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.layoutControlItem4.Control = this._hypPurchases;
      this.layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
      this.layoutControlItem4.CustomizationFormText = "layoutControlItem2";
      this.layoutControlItem4.Location = new System.Drawing.Point(0, 473);
      this.layoutControlItem4.Name = "layoutControlItem4";
      this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.layoutControlItem4.Size = new System.Drawing.Size(135, 35);
      this.layoutControlItem4.Text = "layoutControlItem2";
      this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem4.TextVisible = false;
      // 
      // AboutDialog
      // 
      this.AcceptButton = this._cmdOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.CancelButton = this._cmdOK;
      this.ClientSize = new System.Drawing.Size(703, 526);
      this.Controls.Add(this._layout);
      this.MinimizeBox = false;
      this.Name = "AboutDialog";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "AboutDialog";
      this.Load += new System.EventHandler(this.AboutDialog_Load);
      ((System.ComponentModel.ISupportInitialize)(this._grc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._grv)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layout)).EndInit();
      this._layout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._memoDescription.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
      this.panelControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      this.panelControl2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._pic)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._Root)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutHeader)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutOK)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.descriptionItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutLicensing)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
      this.ResumeLayout(false);

   }

   void AboutDialog_Load(object sender, EventArgs e) {
      if (!bCanLicense) {
         _layoutLicensing.HideToCustomization();
      }
   }

   void _cmdOK_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.OK;
      Close();
   }

   void _grv_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
      if (e.Column == _grcVersion) {
         e.Handled = true;
         VersionComparer vc = new VersionComparer();
         AssemblyVersion vi1 = (AssemblyVersion)e.Value1;
         AssemblyVersion vi2 = (AssemblyVersion)e.Value2;
         e.Result = vc.Compare(vi1.Version, vi2.Version);
      }
   }

   void _grc_ProcessGridKey(object sender, KeyEventArgs e) {
      GridControl grid = sender as GridControl;
      MethodInfo mi1 = grid.GetType().GetMethod("IsTabPressed", BindingFlags.Instance | BindingFlags.NonPublic);
      MethodInfo mi2 = grid.GetType().GetMethod("IsControlPressed", BindingFlags.Instance | BindingFlags.NonPublic);
      MethodInfo mi3 = grid.GetType().GetMethod("IsShiftPressed", BindingFlags.Instance | BindingFlags.NonPublic);
      MethodInfo mi4 = grid.GetType().GetMethod("ProcessControlTab", BindingFlags.Instance | BindingFlags.NonPublic);
      bool isTab = (bool)mi1.Invoke(grid, new object[] { e.KeyData });
      bool isCtrl = (bool)mi2.Invoke(grid, new object[] { e.KeyData });
      if (isTab && (!isCtrl)) {
         bool isShift = (bool)mi3.Invoke(grid, new object[] { e.KeyData });
         mi4.Invoke(grid, new object[] { !isShift });
         e.Handled = true;
      }
   }

   void _cmdLicensing_Click(object sender, EventArgs e) {
      LicensingChanged?.Invoke(this, new EventArgs());
   }

   void _hypPurchases_Click(object sender, DevExpress.Utils.HyperlinkClickEventArgs e) {
      Process.Start(e.Link);
   }

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
   internal static System.Resources.ResourceManager ResourceManager {
      get {
         if (resourceMan == null) {
            resourceMan = new System.Resources.ResourceManager("AboutDialog", typeof(AboutDialog).Assembly);
         }
         return resourceMan;
      }
   }

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
   internal static System.Globalization.CultureInfo Culture {
      get { return resourceCulture; }
      set { resourceCulture = value; }
   }

   internal static Bitmap Logo {
      get { return (Bitmap)ResourceManager.GetObject("_pic.Image", resourceCulture); }
   }

   class FileVersion {
      private System.Diagnostics.FileVersionInfo _vi;

      public FileVersion(System.Diagnostics.FileVersionInfo fvi) {
         _vi = fvi;
      }

      public System.Diagnostics.FileVersionInfo VersionInfo { get { return _vi; } }

      public override string ToString() {
         return string.Format("{0}.{1}.{2}.{3}", _vi.FileMajorPart, _vi.FileMinorPart, _vi.FileBuildPart, _vi.FilePrivatePart);
      }
   }

   class AssemblyInfo {
      private string _name;
      private FileVersion _version;
      private DateTime _date;
      private string _path;

      public AssemblyInfo(string name, FileVersion version, DateTime modified, string path) {
         _name = name;
         _version = version;
         _date = modified;
         _path = path;
      }

      public string Name { get { return _name; } }
      public FileVersion VersionInfo { get { return _version; } }
      public DateTime Date { get { return _date; } }
      public string Path { get { return _path; } }
   }

   class AssemblyVersion {
      private Version _version;

      public AssemblyVersion(Version version) {
         _version = version;
      }

      public Version Version { get { return _version; } }

      public override string ToString() {
         return string.Format("{0}.{1}.{2}.{3}", _version.Major, _version.Minor, _version.Build, _version.Revision);
      }
   }

   class AssemblyEntry {
      private string _name;
      private AssemblyVersion _version;
      private DateTime? _date;
      private string _path;

      public AssemblyEntry(string name, AssemblyVersion version, DateTime? modified, string path) {
         _name = name;
         _version = version;
         _date = modified;
         _path = path;
      }

      public string Name { get { return _name; } }
      public AssemblyVersion Version { get { return _version; } }
      public DateTime? Date { get { return _date; } }
      public string Path { get { return _path; } }
   }
}
