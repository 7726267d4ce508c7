/*
 * Builds a flat run of menu items under a heading. A disabled italic label with the group text
 * comes first, followed by each added item, indented. Items returns a snapshot array for insertion
 * into a menu.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix
{
    public class PredicatedMenuItemGroup
    {
        private readonly string group;
        private List<ToolStripItem> items;

        public PredicatedMenuItemGroup(string group)
        {
            this.group = group;
            this.items = new List<ToolStripItem>();
            var groupLabel = new ToolStripLabel(group);
            groupLabel.Font = new Font(
                groupLabel.Font,
                FontStyle.Italic);
            groupLabel.Enabled = false;
            this.items.Add(groupLabel);
        }

        public void Add(ToolStripMenuItem item)
        {
            // Indents by prefixing four spaces to the visible text of the item passed in, so
            // adding the same item twice indents it twice. A PredicatedMenuItem keeps the unpadded
            // AccessibleName set when it was built.
            item.Text = "    " + item.Text;
            this.items.Add(item);
        }

        public ToolStripItem[] Items()
        {
            return this.items.ToArray();
        }
    }
}
