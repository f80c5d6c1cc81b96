/*
 * A small picker for the categories or the locations that SetDataList puts into TreeCategory; a
 * double-click on an entry picks it and closes the picker.
 */
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmCategory : Form
    {
        public readonly TreeView TreeCategory = new TreeView { Dock = DockStyle.Fill };

        /// <summary>The entry last picked; kept here, since the tree forgets its selection once the picker closes.</summary>
        public TreeNode Picked { get; private set; }

        public FrmCategory()
        {
            Width = 360;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(TreeCategory);
            TreeCategory.NodeMouseDoubleClick += (s, e) =>
            {
                Picked = e.Node;
                DialogResult = DialogResult.OK;
            };
        }
    }
}
