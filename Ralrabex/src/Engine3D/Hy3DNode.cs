/*
 * Keeps a tree of named nodes: each node holds an ordered linked list of children and a link to
 * its parent, and AddChild and AddChildFront set that parent link as they insert. Lookup, removal
 * and membership tests walk the tree depth first by recursing into each child, and GetMyRoot
 * climbs the parent links. Insertion, clearing, GetChild and GetChildList take one lock object
 * shared by every node, while the other walks read the lists without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralrabex.Engine3D
{
    public class Hy3DNode : Hy3DObj
    {
        /// <summary>
        /// Static, so one lock serves all nodes of all trees; the recursive GetChild re-enters it
        /// on the same thread, which Monitor allows.
        /// </summary>
        private static Object mObjSync = new Object();
        private Hy3DNode mParent = null;
        private LinkedList<Hy3DNode> mChilds = new LinkedList<Hy3DNode>();

        public Hy3DNode(object context, string name = "unknown_node") : base(context, name)
        {
        }

        public Hy3DNode Parent
        {
            get { return mParent; }
            // Setting Parent alone does not add the node to, or remove it from, any child list.
            set { mParent = value; }
        }

        public int ChildCount
        {
            get { return mChilds.Count; }
        }

        public virtual void AddChildFront(Hy3DNode node)
        {
            // Parent is overwritten without taking the node out of an earlier parent's list, so to
            // keep each node in one list, remove it from its old parent first.
            node.Parent = this;
            lock (mObjSync)
                mChilds.AddFirst(node);
        }

        public virtual void AddChild(Hy3DNode node)
        {
            node.Parent = this;
            lock (mObjSync)
                mChilds.AddLast(node);
        }

        public Hy3DNode GetLastChild()
        {
            // Read without the lock; an empty list yields null.
            if (mChilds.Count > 0)
                return mChilds.Last.Value;
            return null;
        }

        public Hy3DNode GetChild(String name)
        {
            lock (mObjSync)
            {
                for (int i = 0; i < mChilds.Count; ++i)
                {
                    // ElementAt walks the linked list from its head for every index, so one pass
                    // over n children takes about n²/2 steps.
                    Hy3DNode tempN = mChilds.ElementAt(i);

                    // This tests the current node's count, not tempN's, so each child's subtree is
                    // searched before the child's own name; a matching grandchild is returned
                    // ahead of a matching child.
                    if (this.ChildCount > 0)
                    {
                        Hy3DNode foundNode = tempN.GetChild(name);
                        if (null != foundNode)
                            return foundNode;
                    }

                    // Case-sensitive, culture-aware comparison; the first match in this
                    // depth-first order is returned, and null if there is none.
                    if (string.Compare(tempN.Name, name, false) == (int)0)
                    {
                        return tempN;
                    }
                }
            }
            return null;
        }

        void GetMyChilds(List<Hy3DNode> list)
        {
            for (int i = 0; i < mChilds.Count; ++i)
            {
                Hy3DNode child = mChilds.ElementAt(i);
                // Pre-order: each child is added before its own descendants, and the node the walk
                // started from is never added.
                list.Add(child);
                child.GetMyChilds(list);
            }
        }

        public List<Hy3DNode> GetAllChild()
        {
            List<Hy3DNode> list = new List<Hy3DNode>();
            GetMyChilds(list);
            return list;
        }

        public Hy3DNode GetChildByIndex(int index)
        {
            // A negative index passes this test and makes ElementAt throw
            // ArgumentOutOfRangeException; an index at or past the count returns null.
            if (this.ChildCount > 0 && index < this.ChildCount)
                return mChilds.ElementAt(index);

            return null;
        }

        public List<Hy3DNode> GetChildList()
        {
            // Returns a copy of the direct children, so later changes to the tree do not show in
            // it.
            lock (mObjSync)
                return mChilds.ToList();
        }

        public LinkedList<Hy3DNode> Childs
        {
            // Exposes the live list; changes made through it skip the lock and do not set Parent.
            get { return mChilds; }
        }

        public virtual void RemoveAllChild()
        {
            lock (mObjSync)
                if (this.mChilds.Count > 0)
                    mChilds.Clear();
        }

        public virtual bool RemoveChild(String name)
        {
            // Each child's name is checked before descending into that child, and only the first
            // match is removed; the removed node keeps its Parent value.
            for (int i = 0; i < mChilds.Count; ++i)
            {
                Hy3DNode tempN = mChilds.ElementAt(i);
                if (string.Compare(tempN.Name, name, false) == (int)0)
                {
                    lock (mObjSync)
                        mChilds.Remove(tempN);
                    return true;
                }

                if (tempN.RemoveChild(name))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool RemoveChild(Hy3DNode node)
        {
            if (null == node)
                return false;

            // Compared by reference; the walk stops after the first occurrence it finds.
            for (int i = 0; i < mChilds.Count; ++i)
            {
                Hy3DNode tempN = mChilds.ElementAt(i);
                if (node == tempN)
                {
                    lock (mObjSync)
                        mChilds.Remove(node);
                    return true;
                }

                if (tempN.RemoveChild(node))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsMyChild(Hy3DNode node)
        {
            // True for a descendant at any depth, not only a direct child; a null node matches no
            // stored child and returns false.
            for (int i = 0; i < mChilds.Count; ++i)
            {
                Hy3DNode tempN = mChilds.ElementAt(i);
                if (node == tempN)
                    return true;

                if (tempN.IsMyChild(node))
                    return true;
            }
            return false;
        }

        public Hy3DNode GetMyRoot()
        {
            // Recurses up the parent links until one is null.
            if (null != Parent)
            {
                return Parent.GetMyRoot();
            }

            return this;
        }
    }
}
