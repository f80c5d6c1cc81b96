/*
 * Stand-in for SunnyUI (namespace Sunny.UI), which NuGet does not serve here: each control is the
 * plain WinForms control that it extends, with only the members that this plug-in calls.
 */
using System.Linq;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        /// <summary>A modal warning with an OK button; the mask over the owner is not drawn.</summary>
        public void ShowWarningDialog(string message, bool showMask)
        {
            using (var dialog = new Form { Text = "Warning", Width = 360, Height = 160, StartPosition = FormStartPosition.CenterParent })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dialog.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill });
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                dialog.ShowDialog(this);
            }
        }
    }

    /// <summary>A dialog with OK and Cancel at its foot; OK closes it with DialogResult.OK.</summary>
    public class UIEditForm : UIForm
    {
        protected readonly UIButton btnOK = new UIButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        protected readonly UIButton btnCancel = new UIButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public UIEditForm()
        {
            var foot = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            foot.Controls.Add(btnOK);
            foot.Controls.Add(btnCancel);
            Controls.Add(foot);
            CancelButton = btnCancel;
        }
    }

    public class UISplitContainer : SplitContainer { }

    public class UITabControl : TabControl { }

    public class UIButton : Button
    {
        public void ShowContextMenuStrip(ContextMenuStrip menu, int x, int y) => menu.Show(this, x, y);
    }

    public class UISymbolButton : UIButton { }

    public class UICheckBox : CheckBox { }

    public class UILabel : Label { }

    public class UITextBox : TextBox { }

    public class UIComboBox : ComboBox { }

    /// <summary>A box that drops down a tree of checkable nodes; its Text names the checked ones.</summary>
    public class UIComboTreeView : Label
    {
        private readonly TreeView tree = new TreeView { CheckBoxes = true, Height = 160 };

        public UIComboTreeView()
        {
            BorderStyle = BorderStyle.FixedSingle;
            var dropDown = new ToolStripDropDown();
            dropDown.Items.Add(new ToolStripControlHost(tree));
            tree.AfterCheck += (s, e) => Invalidate();
            Click += (s, e) =>
            {
                tree.Width = Width;
                dropDown.Show(this, 0, Height);
            };
        }

        public TreeNodeCollection Nodes => tree.Nodes;

        public override string Text
        {
            get => string.Join(", ", Nodes.Descendants().Where(n => n.Checked).Select(n => n.Text));
            set { }
        }
    }

    public class UIProcessBar : ProgressBar { }

    public class UIProgressIndicator : ProgressBar
    {
        public UIProgressIndicator()
        {
            Style = ProgressBarStyle.Marquee;
        }
    }

    public class UIContextMenuStrip : ContextMenuStrip { }

    /// <summary>One shared instance of a settings class, made with its defaults.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}
