/*
 * Orders TreeNode objects by Text with culture-sensitive string.Compare; the cast throws for any
 * other item.
 */
using System.Collections;
using System.Windows.Forms;

namespace UsbCrypt
{
    //ツリーのノードを名前順に並べる
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text);
        }
    }
}
