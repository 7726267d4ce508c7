/*
 * Keeps a menu item's Enabled state tied to a supplied predicate. CheckAllPredicates walks a
 * collection and refreshes each such item, so callers re-run it whenever the conditions may have
 * changed.
 */
using System;
using System.Windows.Forms;

namespace PrineLix
{
    public class PredicatedMenuItem : ToolStripMenuItem
    {
        private readonly EnablePredicate enabled;
        public PredicatedMenuItem(string text, EventHandler onClick, EnablePredicate enabled) :
            base(text, null, onClick)
        {
            this.enabled = enabled;
            this.AccessibleName = text;
            this.updatePredicates();
        }

        public void updatePredicates()
        {
            // A null predicate leaves the item disabled for good.
            this.Enabled = (this.enabled != null) && this.enabled();
        }

        public static void CheckAllPredicates(ToolStripItemCollection menu)
        {
            // Only direct members are visited, and submenus are not searched. Items of other
            // types, such as labels or separators, are skipped by the as-cast.
            foreach (var i in menu)
            {
                (i as PredicatedMenuItem)?.updatePredicates();
            }
        }
    }
}
