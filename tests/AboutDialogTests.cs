/*
 * Drives the About dialog through its Windows Forms controls, looked up by name, without
 * Application.Run. Open shows a fresh dialog, and Click and Press feed it the messages a message
 * loop would deliver. They call protected Control members through reflection and then pump pending
 * events with DoEvents.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class AboutDialogTests : IDisposable {
   private readonly Bitmap _logo = new Bitmap(64, 64);
   private readonly Icon _icon = SystemIcons.Information;
   private AboutDialog _dialog;

   /// <summary>
   /// Show returns at once, and DoEvents lets the messages queued by showing the form be handled
   /// before a test looks at the controls.
   /// </summary>
   private void Open(bool showLicensing = false) {
      _dialog = new AboutDialog(_logo, _icon, "Product", "1.2.3", "What it does", "https://example.org/buy");
      _dialog.ShowLicensing = showLicensing;
      _dialog.Show();
      Application.DoEvents();
   }

   public void Dispose() {
      _dialog?.Dispose();
   }

   /// <summary>
   /// The search covers the whole control tree, and Single fails the test when no control or more
   /// than one has the name.
   /// </summary>
   private T Find<T>(string name) where T : Control {
      return (T)_dialog.Controls.Find(name, true).Single();
   }

   /// <summary>
   /// Reaches protected instance members such as WndProc and ProcessCmdKey, which a test cannot
   /// call directly.
   /// </summary>
   private static object Call(Control control, string method, params object[] args) {
      return typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
   }

   // a left click at p, as the window system hands it to the control
   private static void Click(Control control, Point p) {
      // Both messages go straight to WndProc without the queue. The last argument packs y into the
      // high 16 bits and x into the low ones, so the point (5, 5) becomes (5 << 16) | 5 = 327685.
      foreach (int msg in new[] { 0x201, 0x202 }) {
         Call(control, "WndProc", Message.Create(control.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)((p.Y << 16) | p.X)));
      }
      Application.DoEvents();
   }

   // a key press as the message loop hands it to the focused control, in the steps of PreProcessMessage
   // (which reads the modifier keys off the keyboard; Mono's SendKeys needs a window manager)
   private void Press(Keys keyData) {
      Control focused = _dialog.ActiveControl;
      // Only the key code goes into the message: for Shift+Tab the mask leaves Tab, while keyData
      // keeps the Shift for the calls below.
      Message msg = Message.Create(focused.Handle, 0x100, (IntPtr)(keyData & Keys.KeyCode), IntPtr.Zero);
      // A key that the control neither handles as a command nor claims as input falls through to
      // ProcessDialogKey, which hands it up toward the form.
      if (!(bool)Call(focused, "ProcessCmdKey", msg, keyData) && !(bool)Call(focused, "IsInputKey", keyData)) {
         Call(focused, "ProcessDialogKey", keyData);
      }
      Application.DoEvents();
   }

   [Fact]
   public void OpensWithTheCallersProductAndTheLoadedAssemblies() {
      Open();
      Assert.Equal("About Product", _dialog.Text);
      Assert.Equal("Product", Find<Label>("_lblTitle").Text);
      Assert.Equal("1.2.3", Find<Label>("_lblVersion").Text);
      Assert.Equal("What it does", Find<TextBox>("_memoDescription").Text);
      Assert.Same(_logo, Find<PictureBox>("_pic").Image);
      Assert.Same(_icon, _dialog.Icon);
      DataGridView grid = Find<DataGridView>("_grc");
      Assert.Equal(new[] { "Assembly", "Version", "Date", "Path" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
      Assembly library = typeof(AboutDialog).Assembly;
      // The dialog's own library must be among the listed rows; its version, creation time in
      // dd/MM/yyyy HH:mm:ss form and location fill the other three columns.
      DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].FormattedValue.Equals("Library"));
      Assert.Equal(library.GetName().Version.ToString(), row.Cells[1].FormattedValue);
      Assert.Equal(File.GetCreationTime(library.Location).ToString("dd/MM/yyyy HH:mm:ss"), row.Cells[2].FormattedValue);
      Assert.Equal(library.Location, row.Cells[3].FormattedValue);
   }

   [Fact]
   public void VersionHeaderSortsByVersionNumber() {
      foreach (string version in new[] { "10.0", "9.0" }) {
         // Defining the dynamic assemblies loads them, so the grid gets rows Version10.0 and
         // Version9.0. As text "10.0" sorts before "9.0", so only a comparison by version number
         // passes the assert.
         System.Reflection.Emit.AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Version" + version) { Version = new Version(version) }, System.Reflection.Emit.AssemblyBuilderAccess.Run);
      }
      Open();
      DataGridView grid = Find<DataGridView>("_grc");
      // Row index -1 gives the Version column's header cell, and the 5-pixel offset keeps the
      // click inside it.
      Click(grid, grid.GetCellDisplayRectangle(1, -1, false).Location + new Size(5, 5));
      var names = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();
      Assert.True(names.IndexOf("Version9.0") < names.IndexOf("Version10.0"));
   }

   [Fact]
   public void OkAndEscapeCloseIt() {
      Open();
      Click(Find<Button>("_cmdOK"), new Point(5, 5));
      Assert.Equal(DialogResult.OK, _dialog.DialogResult);
      Assert.False(_dialog.Visible);

      Open();
      Press(Keys.Escape);
      Assert.False(_dialog.Visible);
   }

   [Fact]
   public void TabLeavesTheGrid() {
      Open();
      DataGridView grid = Find<DataGridView>("_grc");
      // The grid must give Tab up to the dialog instead of moving between cells: forward reaches
      // OK, backward the description box.
      grid.Focus();
      Press(Keys.Tab);
      Assert.Same(Find<Button>("_cmdOK"), _dialog.ActiveControl);
      grid.Focus();
      Press(Keys.Shift | Keys.Tab);
      Assert.Same(Find<TextBox>("_memoDescription"), _dialog.ActiveControl);
   }

   [Fact]
   public void LicensingButtonShowsOnlyWhenAskedAndRaisesLicensingChanged() {
      Open();
      Assert.False(Find<Button>("_cmdLicensing").Visible);
      // Dispose at the end reaches only the dialog in _dialog, which Open is about to replace, so
      // the first one is disposed here.
      _dialog.Dispose();

      Open(true);
      bool raised = false;
      _dialog.LicensingChanged += (sender, e) => raised = true;
      Button licensing = Find<Button>("_cmdLicensing");
      Assert.True(licensing.Visible);
      Click(licensing, new Point(5, 5));
      Assert.True(raised);
   }

   [Fact]
   public void PurchasesLinkShowsAndOpensTheUrl() {
      // Mono here hands no URL on to the desktop's opener (its xdg-open fallback never runs), but first
      // looks for it as a program on PATH: one of that name writes down that the click started it
      string bin = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      // Joined to the bin folder, this path reads as the URL with "//" collapsed; the script marks
      // its own start by touching a file beside itself.
      string program = Path.Combine(bin, "https:", "example.org", "buy");
      Directory.CreateDirectory(Path.GetDirectoryName(program));
      File.WriteAllText(program, "#!/bin/sh\ntouch \"$0.started\"\n");
      Process.Start("chmod", "+x " + program).WaitForExit();
      Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

      Open();
      LinkLabel link = Find<LinkLabel>("_hypPurchases");
      Assert.Equal("https://example.org/buy", link.Text);
      Click(link, new Point(5, 5));
      // The program runs apart from the test, so the test waits up to 50 × 100 ms = 5 seconds for
      // the marker.
      for (int i = 0; i < 50 && !File.Exists(program + ".started"); i++) {
         System.Threading.Thread.Sleep(100);
      }
      Assert.True(File.Exists(program + ".started"));
   }

   [Fact]
   public void LogoIsTheDialogsImage() {
      Bitmap logo = AboutDialog.Logo;
      Assert.Equal(new Size(64, 64), logo.Size);
   }
}
