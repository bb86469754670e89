/*
 * A designer behavior type holding one shared context menu, hidden from debuggers.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

class DesignBehavior : Behavior
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static ContextMenuStrip contextMenu;
}
