// Stand-in for DevExpress (DevExpress.Utils and the namespaces AboutDialog.cs imports without using
// a type of them): only what AboutDialog.cs calls, built on Windows Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel {
   // AboutDialog.cs imports this namespace and uses nothing of it
   internal class NamespaceMarker { }
}

namespace DevExpress.Utils.Menu {
   // AboutDialog.cs imports this namespace and uses nothing of it
   internal class NamespaceMarker { }
}

namespace DevExpress.Utils {
   public enum DefaultBoolean { True }

   public enum VertAlignment { Bottom }

   public enum FormatType { DateTime }

   public class FormatInfo {
      public string FormatString { get; set; }
      public FormatType FormatType { get; set; }
   }

   public class AppearanceOptions {
      public bool UseFont { get; set; }
   }

   // the look of a control: its font is the control's
   public class AppearanceObject {
      private readonly Control _owner;

      public AppearanceObject(Control owner) {
         _owner = owner;
      }

      public Font Font { get { return _owner.Font; } set { _owner.Font = value; } }
      public AppearanceOptions Options { get; } = new AppearanceOptions();
   }

   public class HyperlinkClickEventArgs : EventArgs {
      public string Link { get; set; }
   }

   public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}
