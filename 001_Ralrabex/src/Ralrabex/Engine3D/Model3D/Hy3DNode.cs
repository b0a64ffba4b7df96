/*
 * Parent/child tree for scene objects: each node keeps its children in a linked list and a
 * reference to its parent. Adding, clearing and snapshotting children lock the list. GetChildList
 * returns a copy, so drawing and picking code can walk it while the list changes. The searches by
 * name or by node descend the whole subtree depth-first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrabex.Engine3D;

namespace Ralrabex.Engine3D.Model3D {
    public class Hy3DNode : Hy3DObj {
        private Hy3DNode mParent;

        public Hy3DNode(object context, string name = "unknown_node")
            : base(context, name) {

        }

        //------------
        public Hy3DNode Parent {
            set {
                mParent = value;
            }
            get {
                return mParent;
            }
        }
        //------------
        public int ChildCount {
            get { return mChilds.Count; }
        }

        public virtual void AddChildFront(Hy3DNode node) {
            // Sets Parent before inserting. The node is not taken out of any previous parent's
            // list.
            node.Parent = this;

            lock (mChilds) {
                mChilds.AddFirst(node);
            }
        }

        public virtual void AddChild(Hy3DNode node) {
            node.Parent = this;

            lock (mChilds) {
                mChilds.AddLast(node);
            }
        }

        public Hy3DNode GetLastChild() {
            if (mChilds.Count > 0) return mChilds.Last.Value;

            return null;
        }

        private LinkedList<Hy3DNode> mChilds = new LinkedList<Hy3DNode>();
        public Hy3DNode GetChild(string name) {
            // Depth-first: a child's descendants are searched before the child's own name is
            // compared, so a deeper match wins over a direct child with the same name. Names
            // compare case-sensitively.
            for (int i = 0; i < mChilds.Count; i++) {
                Hy3DNode item = mChilds.ElementAt(i);

                // 자식 중에 자식이 있으면 recursive하게 호출해 준다.
                if (ChildCount > 0) {
                    Hy3DNode tempNode = (Hy3DNode)item.GetChild(name);
                    if (tempNode != null) return tempNode;
                }
                // 자식인 경우라면...
                if (String.Compare(item.Name, name, false) == 0) return item;
            }

            return null;
        }
        private void GetMyChilds(List<Hy3DNode> list) {
            // Pre-order flattening: each child is added before its own descendants.
            for (int i = 0; i < mChilds.Count; i++) {
                Hy3DNode item = mChilds.ElementAt(i);
                list.Add(item);

                item.GetMyChilds(list);
            }
        }
        public List<Hy3DNode> GetAllChild() {
            List<Hy3DNode> list = new List<Hy3DNode>();

            GetMyChilds(list);

            return list;
        }
        public Hy3DNode GetChildByIndex(int index) {
            // An index at or above ChildCount gives null.
            if (ChildCount > 0 && index < ChildCount) {
                return mChilds.ElementAt(index);
            }

            return null;
        }
        public List<Hy3DNode> GetChildList() {
            lock (mChilds) {
                return mChilds.ToList<Hy3DNode>();
            }
        }
        //------------
        public virtual void RemoveAllChild() {
            lock (mChilds) {
                if (mChilds.Count > 0)
                    mChilds.Clear();
            }
        }

        public virtual bool RemoveChild(string name) {
            // Removes only the first match in depth-first order. The removed node keeps its Parent
            // reference.
            lock (mChilds) {
            for (int i = 0; i < mChilds.Count; i++) {
                Hy3DNode item = mChilds.ElementAt(i);

                if (String.Compare(item.Name, name, false) == 0) {
                    lock (mChilds) {
                        mChilds.Remove(item);
                    }
                    return true;
                }

                // 하위 node에 등록된 child에서 찾아본다.
                if (item.RemoveChild(name)) return true;
            }
            }

            return false;
        }

        public virtual bool RemoveChild(Hy3DNode node) {
            // Searches the whole subtree and leaves node.Parent unchanged.
            if( node == null ) return false;

            for (int i = 0; i < mChilds.Count; i++) {
                Hy3DNode item = mChilds.ElementAt(i);

                if (node == item) {
                    lock (mChilds) {
                        mChilds.Remove(node);
                    }
                    return true;
                }

                // 하위 node에 등록된 child에서 찾아본다.
                if (item.RemoveChild(node)) return true;
            }

            return false;
        }

        public bool IsMyChild(Hy3DNode node) {
            // True for a descendant at any depth, not only a direct child.
            for (int i = 0; i < mChilds.Count; i++) {
                Hy3DNode item = mChilds.ElementAt(i);

                if (node == item) return true;

                if (item.IsMyChild(node)) return true;
            }

            return false;
        }
    }
}
