/*
 * Delegates for selecting a group box by title and for its more button.
 */
using System;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public delegate void GroupboxSelected(string title); 
    public delegate void GroupboxMoreBtnClick(object sender, EventArgs e); 
}
