/*
 * Base of every scene object. It keeps the render context passed at construction, a name, a
 * free-form Tag and an id that only subclasses can set through SetId.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Ralrabex.Engine3D.Model3D {
    public class Hy3DObj {
        protected object mContext;

        protected int InstanceCount
        {
            get;
            set;
        }

        public bool IsCloneInstance
        {
            set;
            get;
        }

        //-----------
        public Hy3DObj(object context, string name = "unknown_obj") {
            mContext = context;
            InstanceCount = 0;
            IsCloneInstance = false;

            mName = name;
        }

        private string mName;
        public string Name
        {
            set
            {
                // The Name setter keeps only the file name without directory or extension, so
                // "models/part.stl" becomes "part". The constructor and SetName store the string
                // unchanged.
                mName = System.IO.Path.GetFileNameWithoutExtension(value);
            }
            get
            {
                return mName;
            }
        }

        public void SetName( string strName ) {
            mName = strName;
        }


        private object mTag;
        //--------------------------
        public object Tag {
            set { mTag = value; }
            get { return mTag; }
        }

        //--------------------------
        private uint mId;
        public uint Id { get { return mId; } }
        protected void SetId(uint id) {
            mId = id;
        }

        public object Context { get { return mContext; } }
    }
}
