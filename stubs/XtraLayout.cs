// Stand-in for DevExpress (DevExpress.XtraLayout): only what AboutDialog.cs calls. The layout's
// controls keep the bounds that InitializeComponent gives them, which already are the layout's.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils {
   public struct Padding {
      public Padding(int left, int right, int top, int bottom) {
         Left = left;
         Right = right;
         Top = top;
         Bottom = bottom;
      }

      public int Left { get; }
      public int Right { get; }
      public int Top { get; }
      public int Bottom { get; }
   }
}

namespace DevExpress.XtraLayout {
   public enum SizeConstraintsType { Custom }

   public class OptionsCustomizationForm {
      public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
   }

   public class OptionsFocus {
      public bool EnableAutoTabOrder { get; set; }
   }

   public class LayoutControl : Panel, ISupportInitialize {
      public bool AllowCustomization { get; set; }
      public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
      public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
      public LayoutControlGroup Root { get; set; }

      void ISupportInitialize.BeginInit() { }
      void ISupportInitialize.EndInit() { }
   }

   public class BaseLayoutItem : ISupportInitialize {
      public string Name { get; set; }
      public string CustomizationFormText { get; set; }
      public Point Location { get; set; }
      public Size Size { get; set; }
      public Utils.Padding Padding { get; set; }
      public Size TextSize { get; set; }
      public bool TextVisible { get; set; }

      void ISupportInitialize.BeginInit() { }
      void ISupportInitialize.EndInit() { }
   }

   public class LayoutControlGroup : BaseLayoutItem {
      public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
      public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
      public bool GroupBordersVisible { get; set; }
   }

   public class LayoutControlItem : BaseLayoutItem {
      public Control Control { get; set; }
      public string Text { get; set; }
      public Size MaxSize { get; set; }
      public Size MinSize { get; set; }
      /// <summary>
      /// MaxSize, MinSize and this constraint type are only stored and never limit the control's
      /// size, unlike DevExpress, which enforces them for Custom.
      /// </summary>
      public SizeConstraintsType SizeConstraintsType { get; set; }
      public VertAlignment ContentVertAlignment { get; set; }
      public ContentAlignment ControlAlignment { get; set; }

      // hides the item's control
      public void HideToCustomization() {
         // Only the control is hidden, and its space stays empty, whereas DevExpress takes the
         // item out of the layout and the other items close the gap.
         Control.Visible = false;
      }
   }

   public class EmptySpaceItem : BaseLayoutItem {
      public bool AllowHotTrack { get; set; }
   }
}
