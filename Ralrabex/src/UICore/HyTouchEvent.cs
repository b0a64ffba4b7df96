using System;
using System.Drawing;

namespace Ralrabex.UICore
{
    /// <summary>
    /// 触控事件
    /// </summary>
    public class HyTouchEvent
    {
        /// <summary>
        /// Both fields are set only in the constructor and exposed read-only, so an event cannot
        /// change after creation.
        /// </summary>
        private HyTouchState m_State;
        private Point m_Point;

        /// <summary>
        /// 事件类型获取
        /// </summary>
        public HyTouchState Type
        {
            get
            {
                return m_State;
            }
        }

        /// <summary>
        /// 事件坐标获取
        /// </summary>
        public Point Point
        {
            get
            {
                return m_Point;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="eState">事件状态</param>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
        public HyTouchEvent(HyTouchState eState,int x,int y)
        {
            m_State = eState;
            // The point starts at (0,0), and X and Y are then set directly on the field.
            m_Point.X = x;
            m_Point.Y = y;
        }
    }
}
