/*
 * A drop-down panel of view-mode buttons that draws itself into its own bitmap and turns a click
 * on an item into a view command. For the view-mode content type it builds one vertical group
 * holding a HyButtonEx for each action from VIEW_MODE_CENTER to VIEW_MODE_REAR. Touch input
 * arrives through OnTouchEventSync, which uses the picker to find the item under the point, tracks
 * it so its highlight can be reset and redraws the bitmap. Clicking an item copies its action and
 * icon onto the owning HyDropDownButton and sends the matching CMD_GL_VIEW command synchronously.
 */
using System;
using System.Drawing;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UICore
{
    class HyDropDownContent : HyNode
    {
        HyPicker m_Picker = new HyPicker();

        Size m_ItemSize = new Size(0, 0);
        int m_ItemCount = 0;

        /// <summary>
        /// The item last handed a touch event; its touch state is reset to NONE when another item,
        /// or nothing, is hit.
        /// </summary>
        HyNode m_LastPickedNode;

        /// <summary>
        /// Sized to the panel once in the constructor; Refresh redraws into it, and
        /// GetDropDownBitmap hands out this same bitmap.
        /// </summary>
        Bitmap m_DropDownBitmap;
        HyDropDownButton m_Owner;

        internal HyDropDownContent(HyToolBarManager oContext, HyDropDownButton oOwner, HyToolStripSize eToolStripSize, HyDropDownContentType eContentType, HyButtonAction eCurrentAction)
            : base(oContext)
        {
            InitializeContent();

            m_Owner = oOwner;

            // Only the view-mode type gets items; any other type keeps the item count and item
            // size at zero.
            if (eContentType == HyDropDownContentType.DROP_DOWN_CONTENT_VIEW_MODE)
            {
                m_ItemCount = 7;

                m_ItemSize = GetSizeByTooStripSize(eToolStripSize);
            }

            // Width is one item plus the left, right and gap margins and the text column; height
            // is seven rows. With 24x24 items, margins 4, 4 and 2, text width 60, top margin 2 and
            // drop-down margin 3, the panel is 24+4+4+2+60=94 wide and (24+2+3)*7=203 high.
            SetSize(m_ItemSize.Width + HyNodeGroup.MARGINE_LEFT + HyNodeGroup.MARGINE_RIGHT + HyNodeGroup.MARGINE_GAP_H + HyNodeGroup.DROPDOWN_TEXT_WIDTH,
                (m_ItemSize.Height + HyNodeGroup.MARGINE_TOP + HyNodeGroup.MARGINE_DROPDOWN) * m_ItemCount);
            m_DropDownBitmap = new Bitmap(GetWidth(), GetHeight());

            if (eContentType == HyDropDownContentType.DROP_DOWN_CONTENT_VIEW_MODE)
                InitializeViewSelect(eCurrentAction);

            BGColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

        }

        void InitializeContent()
        {
            Visible = true;
        }

        public Bitmap GetDropDownBitmap()
        {

            return m_DropDownBitmap;
        }

        public bool IsDropDownArea(int x, int y)
        {
            // Makes this node pickable just for the hit test so the picker can see it, then sets
            // Pickable to false whatever it was before.
            Pickable = true;
            var pickedNode = m_Picker.Pick(this, x, y);
            bool ret = (pickedNode != null);
            Pickable = false;
            return ret;
        }


        void InitializeViewSelect(HyButtonAction eCurrentAction)
        {
            // temporary local reference:
            // Each item would be added to the group node

            //****************
            // Create group-root

            HyNodeGroup oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_VIEW_POSITION);
            oGroup.Name = "ViewPositionGroup";
            oGroup.SetPosition(0, 0);
            oGroup.SetSize(GetWidth(), GetHeight());
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_NONE;
            oGroup.NodeOrientation = HyNodeOrientation.Vertical;
            oGroup.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

            // Relies on the actions from CENTER to REAR being consecutive enum values; the
            // seven-row height matches the seven actions handled in OnButtonEventHandled.
            for (int i = (int)HyButtonAction.VIEW_MODE_CENTER; i <= (int)HyButtonAction.VIEW_MODE_REAR; i++)
            {
                HyButtonAction eAction = (HyButtonAction)Enum.ToObject(typeof(HyButtonAction), i);

                HyButtonEx oButton = new HyButtonEx(m_Context);
                oButton.TextOritentation = HyTextOrientation.Horizontal;
                oButton.SetSize(m_ItemSize.Width, m_ItemSize.Height);
                oButton.ButtonAction = eAction;
                // Every item shares one handler, which tells the items apart by their
                // ButtonAction.
                oButton.ButtonEventHandler += OnButtonEventHandled;

                oGroup.AddChild(oButton);

                ((HyToolBarImplement_2D)HyToolBarManager.GetInstance().GetToolBarImplement()).UpdateIcon(oButton);
            }

            AddChild(oGroup);

        }

        void InitializeViewType(HyButtonAction eCurrentAction)
        {


        }

        /// <summary>
        /// Runs for any event a button reports, whatever eState is. The owner's touch state is
        /// reset before its icon is refreshed, so it shows the chosen view's icon without a
        /// highlight.
        /// </summary>
        private void OnButtonEventHandled(HyButton sender, HyTouchState eState, int xPos, int yPos)
        {
            // Copy Button Action
            m_Owner.ButtonAction = sender.ButtonAction;
            m_Owner.TouchState = HyTouchState.NONE;
            ((HyToolBarImplement_2D)HyToolBarManager.GetInstance().GetToolBarImplement()).UpdateIcon(m_Owner);

            switch (sender.ButtonAction)
            {
                case HyButtonAction.VIEW_MODE_CENTER:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_CENTER);
                        break;
                    }
                case HyButtonAction.VIEW_MODE_TOP:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_TOP);
                        break;
                    }
                case HyButtonAction.VIEW_MODE_BOTTOM:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_BOTTOM);
                        break;
                    }
                case HyButtonAction.VIEW_MODE_LEFT:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_LEFT);
                        break;
                    }
                case HyButtonAction.VIEW_MODE_RIGHT:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_RIGHT);
                        break;
                    }
                case HyButtonAction.VIEW_MODE_FRONT:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_FRONT);
                        break;
                    }
                case HyButtonAction.VIEW_MODE_REAR:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_REAR);
                        break;
                    }
            }
        }

        /// <summary>
        /// A hit hands the event to the item, redraws the bitmap and returns that item. A miss
        /// returns null and redraws only when an earlier item's highlight has to be cleared.
        /// </summary>
        internal HyNode OnTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            // my children
            {
                HyNode oMatchedNode = m_Picker.Pick(this, nPosX, nPosY, true);
                if (oMatchedNode != null)
                {
                    // Resetting the previous item first leaves at most one item highlighted, even
                    // when the same item is hit again and its state set anew.
                    if (m_LastPickedNode != null)
                        m_LastPickedNode.TouchState = HyTouchState.NONE;

                    m_LastPickedNode = oMatchedNode;
                    oMatchedNode.HandleTouchEvent(eState, nPosX, nPosY);
                    Refresh();
                    return (oMatchedNode);
                }
                else
                {
                    if (m_LastPickedNode != null)
                    {
                        m_LastPickedNode.TouchState = HyTouchState.NONE;
                        m_LastPickedNode = null;
                        Refresh();
                        return oMatchedNode;
                    }
                }
            }
            return null;
        }

        public void Refresh()
        {
            RenderNode(m_DropDownBitmap);
        }

        /// <summary>
        /// Clears to the background and then clears IsDirty after drawing. The Graphics overload
        /// also clears, so either entry point starts from a blank panel.
        /// </summary>
        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics oGraph = Graphics.FromImage(oBitmap))
            {
                oGraph.Clear(BGColor);
                RenderNode(oGraph);
            }
            IsDirty = false;
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (!Visible)
                return;

            oGraphic.Clear(BGColor);
            // Children are the group nodes, and their children the item buttons, each cast to
            // HyButtonEx. Enabled states are set without firing events before the group draws;
            // only the item matching the owner's action can end up disabled, and only when
            // EnableAlreadyChoosenItem is false.
            foreach (HyNode oNode in Child)
            {
                foreach (HyNode oNode2 in oNode.Child)
                {
                    if (m_Owner.ButtonAction == ((HyButtonEx)oNode2).ButtonAction)
                    {
                        if (m_Owner.EnableAlreadyChoosenItem == false)
                        {
                            ((HyButtonEx)oNode2).ChangeEnabledStateWithNoEventFire(false);
                        }
                        else
                        {
                            ((HyButtonEx)oNode2).ChangeEnabledStateWithNoEventFire(true);
                        }

                    }
                    else
                    {
                        ((HyButtonEx)oNode2).ChangeEnabledStateWithNoEventFire(true);
                    }

                }
                oNode.RenderNode(oGraphic);
            }
        }

        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            // Always reports the event as unhandled; touch input for the items goes through
            // OnTouchEventSync.
            return false;
        }
    }
}
