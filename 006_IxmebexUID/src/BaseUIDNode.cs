/*
 * A serializable tree node that holds a name, its own UID, its parent's UID, cloaked and expanded
 * flags, and a list of child nodes. Readers of the children get a copy taken under
 * BaseUIDTree.TreeLock. DeepCopy rebuilds a whole subtree recursively. Equals and GetHashCode rest
 * on TreeNodeUID alone, while CompletelyEquals also checks the name and the flags.
 */
using System;
using System.Collections.Generic;

namespace Ixmebex.UID
{
    [Serializable]
    public class BaseUIDNode
    {
        #region Constructor
        public BaseUIDNode()
        {
            TreeNodeUID = null;
            ParentTreeNodeUID = null;
            Name = "";
            ChildUIDNodesInternal = new List<BaseUIDNode>();
            Cloaked = false;
            Expanded = false;
        }
        #endregion
        #region Properties
        public string Name { get; set; }
        public BaseUID TreeNodeUID { get; set; }
        public BaseUID ParentTreeNodeUID { get; set; }

        internal List<BaseUIDNode> ChildUIDNodesInternal { get; set; }
        /// <summary>
        /// Each read builds a fresh list under BaseUIDTree.TreeLock, so adding to or removing from
        /// the returned list leaves ChildUIDNodesInternal unchanged; the node objects in it are the
        /// same instances.
        /// </summary>
        public List<BaseUIDNode> ChildUIDNodes
        {
            get
            {
                List<BaseUIDNode> child = new List<BaseUIDNode>();
                using (BaseUIDTree.TreeLock.EnterWrite(33000))
                {
                    child.AddRange(ChildUIDNodesInternal);
                }
                return child;
            }
        }
        public bool Cloaked { get; set; }
        public bool Expanded { get; set; }
        #endregion
        #region Public
        /// <summary>
        /// Compares the UIDs, the name and both flags but not the child lists. Null gives false,
        /// and the same instance gives true at once.
        /// </summary>
        public virtual bool CompletelyEquals(BaseUIDNode node)
        {
            if (node == null)
            { return false; }

            if (object.ReferenceEquals(node, this))
            { return true; }

            if ((TreeNodeUID == node.TreeNodeUID) &&
                (ParentTreeNodeUID == node.ParentTreeNodeUID) &&
                (Name == node.Name) &&
                (Cloaked == node.Cloaked) &&
                (Expanded == node.Expanded))
            { return true; }

            return false;
        }
        /// <summary>
        /// Fills newNode, creating it first when it is null, then appends a recursive copy of each
        /// child. A non-null newNode keeps any children it already had. Any exception is logged and
        /// swallowed, which can leave newNode only partly filled.
        /// </summary>
        public virtual void DeepCopy(ref BaseUIDNode newNode)
        {
            try
            {
                if (newNode == null)
                {
                    newNode = new BaseUIDNode();
                }
                newNode.Name = Name;
                newNode.TreeNodeUID = TreeNodeUID;
                newNode.ParentTreeNodeUID = ParentTreeNodeUID;
                newNode.Cloaked = Cloaked;
                newNode.Expanded = Expanded;

                BaseUIDNode childCopy = null;
                foreach (BaseUIDNode child in ChildUIDNodesInternal)
                {
                    childCopy = null;
                    child.DeepCopy(ref childCopy);
                    newNode.ChildUIDNodesInternal.Add(childCopy);
                }
            }
            catch (Exception e)
            {
                Helpers.WindowsEvent.Log(e);
            }
        }
        public override bool Equals(object obj)
        {
            if (obj is BaseUIDNode == false)
            { return false; }

            if (object.ReferenceEquals(obj as BaseUIDNode, this))
            { return true; }

            // Like GetHashCode, this looks only at TreeNodeUID, so two nodes with the same UID but
            // different names or flags compare equal.
            if ((obj as BaseUIDNode).TreeNodeUID == TreeNodeUID)
            { return true; }

            return false;
        }
        public override int GetHashCode()
        {
            // A node that has no UID yet hashes to 0.
            if (this.TreeNodeUID == null)
            { return 0; }

            return this.TreeNodeUID.GetHashCode();
        }
        public override string ToString()
        {
            return "Name=" + Name +
                   " TreeNodeUID=" + ((TreeNodeUID != null) ? TreeNodeUID.ValueAsBase64String() : "null") +
                   " ParentTreeNodeUID=" + ((ParentTreeNodeUID != null) ? ParentTreeNodeUID.ValueAsBase64String() : "null");
        }
        #endregion
    }
}
