/*
 * A Windows Forms button that holds one HySettingNode, set by its owner, and owns a component
 * container that is created in the constructor and disposed along with the button.
 */
using System.Windows.Forms;

using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.UIs;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UIs.UIComponents
{
    public class HyResetItemButton : Button
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 각 버튼 컨트롤에 저장하고 있는 SettingNode
        /// </summary>
        public HySettingNode SettingNode
        {
            set; get;
        }

        public HyResetItemButton()
        {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; calls from the finalizer skip
            // managed cleanup.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
