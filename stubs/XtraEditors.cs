// Stand-in for DevExpress (DevExpress.XtraEditors): only what AboutDialog.cs calls, each control a
// thin subclass of its Windows Forms counterpart.
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls {
   public enum BorderStyles { Default, NoBorder }
}

namespace DevExpress.XtraEditors {
   public class XtraForm : Form { }

   public class SimpleButton : Button {
      /// <summary>
      /// The button only stores this value and nothing reads it, whereas DevExpress applies the
      /// controller's appearance.
      /// </summary>
      public object StyleController { get; set; }
   }

   public class LabelControl : Label {
      public LabelControl() {
         AutoSize = true;
         Appearance = new AppearanceObject(this);
      }

      public AppearanceObject Appearance { get; }
   }

   public class PanelControl : Panel, ISupportInitialize {
      public PanelControl() {
         base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      }

      public new BorderStyles BorderStyle {
         get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
         set {
            base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
         }
      }

      void ISupportInitialize.BeginInit() { }
      void ISupportInitialize.EndInit() { }
   }

   public class MemoEditProperties : ISupportInitialize {
      private readonly TextBox _owner;

      public MemoEditProperties(TextBox owner) {
         _owner = owner;
      }

      public bool ReadOnly { get { return _owner.ReadOnly; } set { _owner.ReadOnly = value; } }

      void ISupportInitialize.BeginInit() { }
      void ISupportInitialize.EndInit() { }
   }

   public class MemoEdit : TextBox {
      public MemoEdit() {
         Multiline = true;
         ScrollBars = ScrollBars.Vertical;
         Properties = new MemoEditProperties(this);
      }

      /// <summary>
      /// A value set here is kept only as its ToString text, and null becomes empty text, so
      /// reading it back gives a string; DevExpress's EditValue keeps the object that was set.
      /// </summary>
      public object EditValue { get { return Text; } set { Text = value?.ToString(); } }
      public MemoEditProperties Properties { get; }
      public object StyleController { get; set; }
   }

   // shows the text inside <href="url">text</href> as a link, and raises HyperlinkClick with its url
   public class HyperlinkLabelControl : LinkLabel {
      public HyperlinkLabelControl() {
         AutoSize = true;
         Appearance = new AppearanceObject(this);
      }

      public AppearanceObject Appearance { get; }
      public object StyleController { get; set; }
      public event HyperlinkClickEventHandler HyperlinkClick;

      public override string Text {
         get { return base.Text; }
         set {
            // Only the first href tag becomes a link, and any later tag stays in the text as
            // written, whereas DevExpress renders each of them.
            Match m = Regex.Match(value ?? "", "<href=\"(.*?)\">(.*?)</href>");
            base.Text = m.Success ? value.Remove(m.Index, m.Length).Insert(m.Index, m.Groups[2].Value) : value;
            Links.Clear();
            if (m.Success) {
               Links.Add(m.Index, m.Groups[2].Length, m.Groups[1].Value);
            }
         }
      }

      protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e) {
         base.OnLinkClicked(e);
         HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = (string)e.Link.LinkData });
      }
   }
}
