/*
 * Base for engine objects: stores the context passed in, a mutable name, an arbitrary Tag object
 * and a numeric id that only subclasses can set through SetId.
 */
using System;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.Engine3D
{
    public class Hy3DObj
    {
        protected int InstanceCount { get; set; }    // ref count
        public Boolean IsCloneInstance { get; set; } 

        protected object mContext;
        private String mName = null;
        private object mTag = null;
        /// <summary>
        /// Stays 0 until a subclass calls SetId; nothing here makes ids distinct.
        /// </summary>
        private UInt32 mId = 0;                        // object unique id

        public Hy3DObj(object context, String name = "unknown_obj")
        {
            mContext = context;
            // Both start cleared, and nothing here changes InstanceCount afterwards.
            InstanceCount = 0;
            IsCloneInstance = false;

            mName = name;
        }

        public String Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public void SetName(String strName)
        {
            // Same effect as the Name setter.
            this.mName = strName; 
        }

        //! Tag object which you can bind any types of object.
        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        //! get object unique id.
        public UInt32 Id
        {
            get { return mId; }
        }

        //! set id manually.
        protected void SetId(UInt32 id)
        {
            mId = id;
        }

        public object Context
        {
            get { return mContext; }
        }
    }

}
