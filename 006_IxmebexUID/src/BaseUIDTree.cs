/*
 * Keeps a single-rooted tree of BaseUIDNode objects keyed by their tree UIDs, plus a list of
 * orphans: nodes that have been added but not yet linked under a parent. AddNode creates a node of
 * the requested type and queues it as an orphan. BuildTree then moves each orphan under the node
 * whose UID matches its parent UID, or makes a parentless one the root, and it runs at once when
 * BuildTreeAsNodesAreAdded is set. Lookups, sorting, cloaking, removal and merging walk each
 * node's ChildUIDNodesInternal list depth first, all under one static reader-writer lock. The node
 * subclasses at the end carry their concrete type, and any observation fields, through DeepCopy
 * and CompletelyEquals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Ixmebex.Helpers;

namespace Ixmebex.UID 
{
	/// <summary>
	/// Every public method of this class other than the property accessors takes the static
	/// TreeLock. Many of them call each other while holding it, taking the write lock again inside
	/// a write or a read inside a write, so this code relies on the lock accepting such nested
	/// entry. Because the lock is static, every tree shares it, so MergeSubTree and
	/// CopyOutExistingTreeNodeExpandStates reach into another tree under the same lock.
	/// </summary>
	[Serializable]
	public class BaseUIDTree
	{
        // BaseUIDTree owns the Tree member and must handle all thread protection for this object
        internal static LevelledReaderWriterLockSlim TreeLock = new LevelledReaderWriterLockSlim(0.1, "BaseUIDTreeLock");

        /// <summary>
        /// Null until a parentless node is placed by BuildTree, AttachChildToParent, MergeSubTree
        /// or the Root setter. Clear, and RemoveNode on the root, set it back to null, which drops
        /// the whole tree.
        /// </summary>
        private BaseUIDNode m_RootNode;

		/// <summary>
		/// Get and set take no lock, and setting a new root neither touches Orphans nor rewrites
		/// any ParentTreeNodeUID.
		/// </summary>
		public BaseUIDNode Root
		{
			get
			{
				return m_RootNode;
			}
			set
            {
                m_RootNode = value;
			}
		}

        /// <summary>
        /// Hands out the live list with no lock and no copy, so callers that edit it change what
        /// BuildTree will place next.
        /// </summary>
        public List<BaseUIDNode> Orphans
		{
			get
			{
				return m_Orphans;
			}
			set
			{
				m_Orphans = value;
			}
		}

        /// <summary>
        /// When true, each AddNode runs BuildTree at once; when false, nodes wait in Orphans until
        /// BuildTree is called.
        /// </summary>
        public bool BuildTreeAsNodesAreAdded
		{
			get
			{
				return m_bBuildTreeAsNodesAreAdded;
			}
			set
			{
				m_bBuildTreeAsNodesAreAdded = value;
			}
		}

		public void BuildTree()
		{
            using (TreeLock.EnterWrite())
            {
                // The inner loop breaks right after each removal, so each outer pass places at
                // most one orphan and never indexes past a shifted list. As many passes as there
                // were orphans at the start is enough even for a chain given child first. Example:
                // orphans [C under B, B under A, A with no parent] take three passes: the first
                // makes A root, the second attaches B to A, and the third finds B and attaches C.
                // Orphans whose parent never appears stay in the list.
                for (int i = m_Orphans.Count; (i > 0) && (m_Orphans.Count > 0); i--)
                {
                    for (int j = 0; j < m_Orphans.Count; j++)
                    {
                        BaseUIDNode node = m_Orphans[j];

                        // A null parent UID marks the root. A second one throws before RemoveAt,
                        // so that node stays in Orphans and the exception leaves BuildTree, and
                        // AddNode too when it made the call.
                        if (node.ParentTreeNodeUID == null)
                        {
                            if (Root == null)
                            {
                                Root = node;
                            }
                            else
                            {
                                throw new Exception("BaseUIDTree.BuildTree() : More than one root node added (parent == null)");
                            }

                            m_Orphans.RemoveAt(j);

                            break;
                        }
                        else if ((Root != null) && (node.ParentTreeNodeUID == Root.TreeNodeUID))
                        {
                            // Root is tested on its own because the list overload of
                            // FindNodeByTreeUID searches only below Root, never Root itself.
                            AttachChildToParent(node, Root);

                            m_Orphans.RemoveAt(j);

                            break;
                        }
                        else if (Root != null)
                        {
                            // Until Root exists, only a parentless node can be placed, and the
                            // rest wait for a later pass.
                            BaseUIDNode orphanParent = FindNodeByTreeUID(Root.ChildUIDNodesInternal, node.ParentTreeNodeUID);

                            if (orphanParent != null)
                            {
                                AttachChildToParent(node, orphanParent);

                                m_Orphans.RemoveAt(j);

                                break;
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Builds a new tree and lets the root copy itself into the new tree's m_RootNode. Passing
		/// that field by ref while it is still null lets the node's DeepCopy create an instance of
		/// its own class, as the node subclasses below do. Orphans are not copied, and the copy
		/// starts with BuildTreeAsNodesAreAdded at its default.
		/// </summary>
		public virtual BaseUIDTree DeepCopy()
		{
			BaseUIDTree deepCopyTree = new BaseUIDTree();
            using (TreeLock.EnterWrite())
            {
                if (Root != null)
                {
                    Root.DeepCopy(ref deepCopyTree.m_RootNode);
                }
            }
			return deepCopyTree;
		}

        /// <summary>
        /// Orders every level below Root by Name with the nested comparer.
        /// </summary>
        public void Sort()
        {
            using (TreeLock.EnterWrite())
                Sort(new DefaultBaseUIDNodeSorter());
        }

        /// <summary>
        /// Only the lists under Root are sorted, because Root has no sibling list of its own; an
        /// empty tree is left alone.
        /// </summary>
        public void Sort(IComparer<BaseUIDNode> comparer)
        {
            using (TreeLock.EnterWrite())
            {
                if (Root != null)
                {
                    Sort(Root.ChildUIDNodesInternal, comparer);
                }
            }
        }
        // Private helpers
        private class DefaultBaseUIDNodeSorter : IComparer<BaseUIDNode>
        {
            /// <summary>
            /// string.Compare is culture-sensitive and puts a null Name before any string, so
            /// unnamed nodes sort first.
            /// </summary>
            public int Compare(BaseUIDNode nx, BaseUIDNode ny)
            {
                return string.Compare(nx.Name, ny.Name);
            }
        }

        /// <summary>
        /// Sorts this list in place, then recurses into each node's children, so every level of the
        /// subtree ends up ordered. List.Sort is not stable, so nodes that compare equal may change
        /// their relative order.
        /// </summary>
        public void Sort(List<BaseUIDNode> nodeCollection, IComparer<BaseUIDNode> comparer)
        {
            using (TreeLock.EnterWrite())
            {
                nodeCollection.Sort(comparer);

                foreach (BaseUIDNode n in nodeCollection)
                {
                    Sort(n.ChildUIDNodesInternal, comparer);
                }
            }
        }

		/// <summary>
		/// Drops both the orphans and the root in one locked step, while BuildTreeAsNodesAreAdded
		/// keeps its value.
		/// </summary>
		public void Clear()
		{
            using (TreeLock.EnterWrite())
            {
                m_Orphans.Clear();
                Root = null;
            }
		}

        /// <summary>
        /// Creates a node of nodeType, fills in its UID, parent UID and name, and queues it as an
        /// orphan; only BuildTree links it into the tree. Returns the new node whether or not it
        /// got placed, or null when nodeType does not derive from BaseUIDNode.
        /// </summary>
        public BaseUIDNode AddNode(Type nodeType, BaseUID treeNodeUID, BaseUID parentTreeNodeUID, string name)
        {
            BaseUIDNode node = null;

            using (TreeLock.EnterWrite())
            {
                // This check and the duplicate check below only log, and the node is still created
                // and queued.
                if (treeNodeUID == parentTreeNodeUID)
                {
                    WindowsEvent.Log("UIDTree.AddNode() : Parent uid is same as node uid");
                }

                if (UIDExists(treeNodeUID))
                {
                    WindowsEvent.Log("UIDTree.AddNode() : node already exists with that uid");
                }

                // Without this test, the as-cast below would yield null and setting TreeNodeUID
                // would throw.
                if (!typeof(BaseUIDNode).IsAssignableFrom(nodeType))
                {
                    WindowsEvent.Log("UIDTree.AddNode() : nodeType provided is not inherited from BaseUIDNode");

                    return null;
                }

                // Activator.CreateInstance needs a public parameterless constructor and throws for
                // an abstract type.
                node = Activator.CreateInstance(nodeType) as BaseUIDNode;
                node.TreeNodeUID = treeNodeUID;
                node.ParentTreeNodeUID = parentTreeNodeUID;
                node.Name = name;

                // The node goes into Orphans first even when its parent is already in the tree,
                // because BuildTree is what links it.
                m_Orphans.Add(node);

                // With auto-building on, this call may also place other orphans that were waiting
                // for this node as their parent.
                if (m_bBuildTreeAsNodesAreAdded)
                    BuildTree();
            }

            return node;
        }

        /// <summary>
        /// Adds childNode to parentNode's direct children unless one with the same TreeNodeUID is
        /// already there, and points the child's ParentTreeNodeUID at the parent. It does not take
        /// the child off an earlier parent or out of Orphans; BuildTree removes orphans itself. A
        /// null parentNode instead makes the child the root when there is none yet.
        /// </summary>
        public bool AttachChildToParent(BaseUIDNode childNode, BaseUIDNode parentNode)
        {
            bool success = false;

            using (TreeLock.EnterWrite())
            {
                if (parentNode != null)
                {
                    // The duplicate test looks only at this parent's direct children, not at the
                    // rest of the tree.
                    if (parentNode.ChildUIDNodesInternal.Find(child => child.TreeNodeUID == childNode.TreeNodeUID) == null)
                    {
                        parentNode.ChildUIDNodesInternal.Add(childNode);

                        childNode.ParentTreeNodeUID = parentNode.TreeNodeUID;

                        success = true;
                    }
                    else
                    {
                        WindowsEvent.Log("BaseUIDTree.AttachChildToParent() : Child already exists on parent");
                    }
                }
                else
                {
                    if (Root == null)
                    {
                        Root = childNode;

                        childNode.ParentTreeNodeUID = null;
                    }
                    else
                    {
                        WindowsEvent.Log("BaseUIDTree.AttachChildToParent() : Can not have more than one root node (parent == null)");
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Removes the node with this UID together with its whole subtree, since the subtree hangs
        /// off its entry in the parent's list, and removing the root empties the tree. When nothing
        /// was taken out of the tree, orphans with that UID are removed instead. Returns whether
        /// anything went.
        /// </summary>
        public bool RemoveNode(BaseUID treeNodeUID)
        {
            bool success = false;

            using (TreeLock.EnterWrite())
            {
                BaseUIDNode node = FindNodeByTreeUID(treeNodeUID);

                if (node != null)
                {
                    // A parentless node counts only when it is the current root.
                    if (node.ParentTreeNodeUID == null)
                    {
                        if (node == Root)
                        {
                            Root = null;

                            success = true;
                        }
                    }
                    else
                    {
                        BaseUIDNode parent = FindNodeByTreeUID(node.ParentTreeNodeUID);

                        if (parent != null)
                        {
                            // RemoveAll drops every direct child with that UID, so duplicates
                            // under the same parent all go.
                            parent.ChildUIDNodesInternal.RemoveAll(child => child.TreeNodeUID == treeNodeUID);

                            success = true;
                        }
                    }
                }

                // If we didnt find it on the tree, then see if just a matching orphan can be found in the orphans list by uid alone
                if ((!success) && (m_Orphans.RemoveAll(child => child.TreeNodeUID == treeNodeUID) > 0))
                {
                    success = true;
                }
            }

            return success;
        }


        // Recursive find an element by UID
        public BaseUIDNode FindNodeByTreeUID(BaseUID treeNodeUID)
        {
            BaseUIDNode node = null;

            using (TreeLock.EnterRead())
            {
                // Checks Root first, then searches below it. Any exception raised during the
                // search is swallowed and null comes back, the same result as for a UID that is
                // absent.
                try
                {
                    if (Root != null)
                    {
                        if (Root.TreeNodeUID == treeNodeUID)
                            node = Root;
                        else
                            node = FindNodeByTreeUID(Root.ChildUIDNodesInternal, treeNodeUID);
                    }
                }
                catch { }
            }
            return node;
        }
		/// <summary>
		/// Pre-order depth-first search: each node is compared before its children and the first
		/// match wins, so among duplicate UIDs the one met earliest in list order is returned. A
		/// null treeNodeUID returns null at once, which is why a null parent UID never resolves to
		/// a parent. Exceptions are not caught here.
		/// </summary>
		public BaseUIDNode FindNodeByTreeUID(List<BaseUIDNode> nodeCollection, BaseUID treeNodeUID)
		{
			BaseUIDNode node = null;

            using (TreeLock.EnterRead())
            {
                if (treeNodeUID != null)
                {
                    foreach (BaseUIDNode n in nodeCollection)
                    {
                        if (n.TreeNodeUID == treeNodeUID)
                        {
                            node = n;
                            break;
                        }
                        else
                        {
                            BaseUIDNode childMatch = FindNodeByTreeUID(n.ChildUIDNodesInternal, treeNodeUID);

                            if (childMatch != null)
                            {
                                node = childMatch;
                                break;
                            }
                        }
                    }
                }
            }

			return node;
		}

        // Recursive find all elements by name
        public List<BaseUIDNode> FindNodesByName(string name)
        {
            List<BaseUIDNode> nodes = new List<BaseUIDNode>();

            using (TreeLock.EnterRead())
            {
                // Root is tested and its children are always searched, whether or not Root itself
                // matched.
                if (Root != null)
                {
                    if (Root.Name == name)
                    {
                        nodes.Add(Root);
                    }

                    List<BaseUIDNode> childMatches = FindNodesByName(Root.ChildUIDNodesInternal, name);

                    nodes.AddRange(childMatches);
                }
            }

            return nodes;
        }

        /// <summary>
        /// Collects matches depth first in list order, using ordinal case-sensitive string
        /// equality. When a node matches, its own descendants are not searched, so a same-named
        /// node nested under a match is left out.
        /// </summary>
        public List<BaseUIDNode> FindNodesByName(List<BaseUIDNode> nodeCollection, string name)
        {
            List<BaseUIDNode> nodes = new List<BaseUIDNode>();

            using (TreeLock.EnterRead())
            {
                foreach (BaseUIDNode n in nodeCollection)
                {
                    if (n.Name == name)
                    {
                        nodes.Add(n);
                    }
                    else
                    {
                        List<BaseUIDNode> childMatches = FindNodesByName(n.ChildUIDNodesInternal, name);

                        nodes.AddRange(childMatches);
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Compares the exact runtime type, so nodes of a subclass of type do not match. The
        /// traversal is the same as in FindNodesByName.
        /// </summary>
        public List<BaseUIDNode> FindNodesByType(Type type)
        {
            List<BaseUIDNode> nodes = new List<BaseUIDNode>();

            using (TreeLock.EnterRead())
            {
                if (Root != null)
                {
                    if (Root.GetType() == type)
                    {
                        nodes.Add(Root);
                    }

                    List<BaseUIDNode> childMatches = FindNodesByType(Root.ChildUIDNodesInternal, type);

                    nodes.AddRange(childMatches);
                }
            }
            return nodes;
        }

        /// <summary>
        /// As in the name search, the descendants of a matching node are skipped.
        /// </summary>
        public List<BaseUIDNode> FindNodesByType(List<BaseUIDNode> nodeCollection, Type type)
        {
            List<BaseUIDNode> nodes = new List<BaseUIDNode>();

            using (TreeLock.EnterRead())
            {
                foreach (BaseUIDNode n in nodeCollection)
                {
                    if (n.GetType() == type)
                    {
                        nodes.Add(n);
                    }
                    else
                    {
                        List<BaseUIDNode> childMatches = FindNodesByType(n.ChildUIDNodesInternal, type);

                        nodes.AddRange(childMatches);
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Matches on the exact runtime type of each node's TreeNodeUID rather than of the node,
        /// with the same traversal as FindNodesByType.
        /// </summary>
        public List<BaseUIDNode> FindNodesByTreeUIDType(Type type)
        {
            List<BaseUIDNode> nodes = new List<BaseUIDNode>();

            using (TreeLock.EnterRead())
            {
                if (Root != null)
                {
                    if (Root.TreeNodeUID.GetType() == type)
                    {
                        nodes.Add(Root);
                    }

                    List<BaseUIDNode> childMatches = FindNodesByTreeUIDType(Root.ChildUIDNodesInternal, type);

                    nodes.AddRange(childMatches);
                }
            }
            return nodes;
        }

        /// <summary>
        /// Descendants of a node whose UID type matches are not searched.
        /// </summary>
        public List<BaseUIDNode> FindNodesByTreeUIDType(List<BaseUIDNode> nodeCollection, Type type)
        {
            List<BaseUIDNode> nodes = new List<BaseUIDNode>();

            using (TreeLock.EnterRead())
            {
                foreach (BaseUIDNode n in nodeCollection)
                {
                    if (n.TreeNodeUID.GetType() == type)
                    {
                        nodes.Add(n);
                    }
                    else
                    {
                        List<BaseUIDNode> childMatches = FindNodesByTreeUIDType(n.ChildUIDNodesInternal, type);

                        nodes.AddRange(childMatches);
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Sets Cloaked on node and, when recursive is true, on every descendant at any depth; node
        /// must not be null.
        /// </summary>
        public void SetCloakState(BaseUIDNode node, bool state, bool recursive)
        {
            using (TreeLock.EnterWrite())
            {
                node.Cloaked = state;

                if (recursive)
                {
                    SetCloakState(node.ChildUIDNodesInternal, state);
                }
            }
        }

        /// <summary>
        /// Applies state to every node in the list and to all of their descendants.
        /// </summary>
        public void SetCloakState(List<BaseUIDNode> nodeCollection, bool state)
        {
            using (TreeLock.EnterWrite())
            {
                foreach (BaseUIDNode n in nodeCollection)
                {
                    n.Cloaked = state;

                    SetCloakState(n.ChildUIDNodesInternal, state);
                }
            }
        }

        /// <summary>
        /// Copies Expanded from this tree onto destinationTree: root to root directly, then for
        /// every destination descendant through the node with the same TreeNodeUID here. Both roots
        /// must be non-null, because this part is outside any try. Destination nodes with no
        /// matching UID keep their own state.
        /// </summary>
        public void CopyOutExistingTreeNodeExpandStates(BaseUIDTree destinationTree)
        {
            using (TreeLock.EnterWrite())
            {
                if (destinationTree != null)
                {
                    destinationTree.Root.Expanded = this.Root.Expanded;

                    CopyOutExistingTreeNodeExpandStates(destinationTree.Root.ChildUIDNodesInternal);
                }
            }
        }

        /// <summary>
        /// Each destination node costs a full search of this tree, so the work grows with the
        /// product of the two trees' sizes. The try wraps each recursion level: an exception ends
        /// the loop at that level only, and the caller's level goes on with its next node.
        /// </summary>
        public void CopyOutExistingTreeNodeExpandStates(List<BaseUIDNode> destinationChildUIDNodeCollection)
        {
            try
            {
                using (TreeLock.EnterWrite())
                {
                    // Iterate through destination child nodes, attempting to find the visually-existing version (if any) in the current tree and then copy the expanded state straight over

                    foreach (BaseUIDNode destNode in destinationChildUIDNodeCollection)
                    {
                        // The search runs over this tree, the source, not over the destination.
                        BaseUIDNode srcNode = FindNodeByTreeUID(destNode.TreeNodeUID);
                        if (srcNode != null)
                        {
                            destNode.Expanded = srcNode.Expanded;
                        }
                        // Recurse children
                        CopyOutExistingTreeNodeExpandStates(destNode.ChildUIDNodesInternal);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Merges the top-level children of subTree's root into this tree; that root node itself is
        /// not merged. Each child replaces the node with the same TreeNodeUID wherever it sits,
        /// keeping its position among its siblings, or is appended under this Root when there is
        /// none. Nodes move by reference and stay listed under subTree.Root as well. Example: R has
        /// [A, B] and subTree's root has [B2, C], where B2 carries B's UID; R ends with [A, B2, C].
        /// </summary>
        public void MergeSubTree(BaseUIDTree subTree)
        {
            using (TreeLock.EnterWrite())
            {
                // (HACK) Special case
                if (Root == null)
                {
                    // With no root yet, subTree's root object itself becomes this tree's root,
                    // shared with subTree rather than copied.
                    Root = subTree.Root;
                }
                else
                {
                    // Runs before the replacements so that incoming nodes take over the Expanded
                    // state of the nodes they are about to replace.
                    CopyOutExistingTreeNodeExpandStates(subTree);

                    // Iterate each child at subtree top level and either replace or add them to the current tree

                    foreach (BaseUIDNode child in subTree.Root.ChildUIDNodesInternal)
                    {
                        // subTree's child list is only read in this loop, never changed, which
                        // keeps the foreach valid. The try lets one failing child be skipped
                        // without stopping the rest.
                        try
                        {
                            BaseUIDNode currentChild = FindNodeByTreeUID(child.TreeNodeUID);
                            if (currentChild != null)
                            {
                                // We already have one in existing project tree so replace it

                                BaseUIDNode parentNode = FindNodeByTreeUID(currentChild.ParentTreeNodeUID);
                                if (parentNode != null)
                                {
                                    // Remove followed by Insert at the saved index keeps the
                                    // replacement in the old node's place, and the old node leaves
                                    // this tree with its subtree.
                                    int currentChildIndex = parentNode.ChildUIDNodesInternal.IndexOf(currentChild);

                                    parentNode.ChildUIDNodesInternal.Remove(currentChild);
                                    parentNode.ChildUIDNodesInternal.Insert(currentChildIndex, child);

                                    child.ParentTreeNodeUID = parentNode.TreeNodeUID;
                                }
                            }
                            else
                            {
                                if (Root != null)
                                {
                                    // We dont have one in project tree so just add it at this top level
                                    Root.ChildUIDNodesInternal.Add(child);

                                    // Rewriting ParentTreeNodeUID keeps the child's parent link in
                                    // step with the list it now lives in.
                                    child.ParentTreeNodeUID = Root.TreeNodeUID;
                                }
                                else
                                {
                                    Root = subTree.Root;
                                }
                            }
                        }
                        catch { }
                    }
                }

            }

        }

        // Private
        private bool UIDExists(BaseUID treeNodeUID)
        {
            bool exists = false;
            bool orphanExists = false; 

            using (TreeLock.EnterRead())
            {
                // Covers the orphans and the descendants of Root, with both checks made under one
                // read lock.
                orphanExists = m_Orphans.Exists(node => node.TreeNodeUID == treeNodeUID);
                if (Root != null)
                {
                    BaseUIDNode result = FindNodeByTreeUID(Root.ChildUIDNodesInternal, treeNodeUID);
                    if (result != null)
                    {
                        exists = true;
                    }
                }
            }
            return exists | orphanExists;
        }

        /// <summary>
        /// Nodes made by AddNode that BuildTree has not yet linked into the tree; RemoveNode also
        /// falls back to this list.
        /// </summary>
        private List<BaseUIDNode> m_Orphans = new List<BaseUIDNode>();
        /// <summary>
        /// Defaults to true, so AddNode links nodes right away unless this is turned off.
        /// </summary>
        private bool m_bBuildTreeAsNodesAreAdded = true;


	}

    /// <summary>
    /// Adds no fields. Its overrides make DeepCopy create a ReferenceFrameUIDNode when given null
    /// and then let the base class fill it.
    /// </summary>
    [Serializable]
    public class ReferenceFrameUIDNode : BaseUIDNode
    {
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            return (base.CompletelyEquals(node));
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new ReferenceFrameUIDNode();
            }

            base.DeepCopy(ref newNode);
        }
    }

    /// <summary>
    /// Node carrying an observation's source reference-frame UID, type and subtype, which DeepCopy
    /// and CompletelyEquals handle on top of the base node's data.
    /// </summary>
    [Serializable]
    public class ObservationUIDNode : BaseUIDNode
    {
        /// <summary>
        /// Starts with no source and with both kinds set to Unknown.
        /// </summary>
        public ObservationUIDNode()
        {
            SourceUID = null;
            ObservationType = EObservationType.Unknown;
            ObservationSubType = EObservationSubType.Unknown;
        }

        public ReferenceFrameUID SourceUID { get; set; }
        public EObservationType ObservationType { get; set; }
        public EObservationSubType ObservationSubType { get; set; }

        /// <summary>
        /// The three extra fields are compared only after the base comparison succeeds, and any
        /// difference among them gives false.
        /// </summary>
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            bool isEqual = base.CompletelyEquals(node);

            ObservationUIDNode obsnode = node as ObservationUIDNode;
            
            if (isEqual)
            {
                if ((this.SourceUID == obsnode.SourceUID) &&
                    (this.ObservationType == obsnode.ObservationType) &&
                    (this.ObservationSubType == obsnode.ObservationSubType))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            
        }

        /// <summary>
        /// Creates an ObservationUIDNode when newNode is null. If the caller passes another node
        /// type, the observation fields are skipped and only base.DeepCopy runs.
        /// </summary>
        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new ObservationUIDNode();
            }

            if (newNode is ObservationUIDNode)
            {
                ObservationUIDNode deepCopyNode = newNode as ObservationUIDNode;

                deepCopyNode.SourceUID = this.SourceUID;
                deepCopyNode.ObservationType = this.ObservationType;
                deepCopyNode.ObservationSubType = this.ObservationSubType;
            }

            base.DeepCopy(ref newNode);
        }
    }

    /// <summary>
    /// Group node keeping only an observation type. CompletelyEquals compares it after the base
    /// check, and DeepCopy copies it when the target is an ObservationGroupUIDNode.
    /// </summary>
    [Serializable]
    public class ObservationGroupUIDNode : BaseUIDNode
    {
        public ObservationGroupUIDNode()
        {
            ObservationType = EObservationType.Unknown;
        }

        public EObservationType ObservationType { get; set; }
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            bool isEqual = base.CompletelyEquals(node);

            ObservationGroupUIDNode obsGroupNode = node as ObservationGroupUIDNode;

            if (isEqual)
            {
                if (this.ObservationType == obsGroupNode.ObservationType)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new ObservationGroupUIDNode();
            }

            if (newNode is ObservationGroupUIDNode)
            {
                (newNode as ObservationGroupUIDNode).ObservationType = this.ObservationType;
            }

            base.DeepCopy(ref newNode);
        }
    }

	/// <summary>
	/// Like the other root-type nodes after it, adds no data. Its overrides only make DeepCopy keep
	/// the concrete type, so a copied tree keeps the same node classes.
	/// </summary>
	[Serializable]
	public class SystemRootUIDNode : BaseUIDNode
	{
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            return (base.CompletelyEquals(node));
        }

		public override void DeepCopy(ref BaseUIDNode newNode)
		{
			if ( newNode == null )
			{
				newNode = new SystemRootUIDNode();
			}

			base.DeepCopy(ref newNode);
		}
	}

    /// <summary>
    /// Same pattern as SystemRootUIDNode: its type survives DeepCopy.
    /// </summary>
    [Serializable]
    public class MobilesRootUIDNode : BaseUIDNode
    {
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            return (base.CompletelyEquals(node));
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new MobilesRootUIDNode();
            }

            base.DeepCopy(ref newNode);
        }
    }

    /// <summary>
    /// Same pattern: DeepCopy creates an ArraysRootUIDNode when given null.
    /// </summary>
    [Serializable]
    public class ArraysRootUIDNode : BaseUIDNode
    {
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            return (base.CompletelyEquals(node));
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new ArraysRootUIDNode();
            }

            base.DeepCopy(ref newNode);
        }
    }

    /// <summary>
    /// Same pattern: DeepCopy creates a WayPointsRootUIDNode when given null.
    /// </summary>
    [Serializable]
    public class WayPointsRootUIDNode : BaseUIDNode
    {
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            return (base.CompletelyEquals(node));
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new WayPointsRootUIDNode();
            }

            base.DeepCopy(ref newNode);
        }
    }

    /// <summary>
    /// Same pattern: DeepCopy creates a TrackerRootUIDNode when given null.
    /// </summary>
    [Serializable]
    public class TrackerRootUIDNode : BaseUIDNode
    {
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            return (base.CompletelyEquals(node));
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new TrackerRootUIDNode();
            }

            base.DeepCopy(ref newNode);
        }
    }

    /// <summary>
    /// Same pattern: DeepCopy creates a RootUIDNode when given null.
    /// </summary>
    [Serializable]
    public class RootUIDNode : BaseUIDNode
    {
        public override bool CompletelyEquals(BaseUIDNode node)
        {
            return (base.CompletelyEquals(node));
        }

        public override void DeepCopy(ref BaseUIDNode newNode)
        {
            if (newNode == null)
            {
                newNode = new RootUIDNode();
            }

            base.DeepCopy(ref newNode);
        }
    }

	
}
