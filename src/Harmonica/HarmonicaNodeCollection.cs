using System;
using System.Collections;
using System.Windows.Forms;

namespace Pridario.Controls.Harmonica
{
    /// <summary>
    /// Stores the HarmonicaNode objects in a Harmonica control.
    /// </summary>
    public class HarmonicaNodeCollection : IList
    {
        /// <summary>
        /// List with all the nodes in the collection.
        /// </summary>
        private HarmonicaNode[] nodes;
        
        /// <summary>
        /// The Harmonica control that the collection belongs to.
        /// </summary>
        private Harmonica harmonica;
        
        /// <summary>
        /// Constructor. Requires supplying a reference to the Harmonica control
        /// that this collection is used by to be able to add the nodes
        /// to its controls.
        /// </summary>
        /// <param name="harmonica">The Harmonica control that uses this collections.</param>
        public HarmonicaNodeCollection(Harmonica harmonica)
        {
            // The Harmonica reference is kept so Add and AddRange can place new nodes among its
            // controls.
            this.harmonica = harmonica;
        }
        
        /// <summary>
        /// Creates a new node.
        /// </summary>
        private void AddEmptyNodeToList()
        {
            // Check if a new list needs to be built.
            if (this.nodes == null)
            {
                // A zero-length array lets the copy below run the same way for the first node as
                // for later ones.
                nodes = new HarmonicaNode[0];
            }

            // Copy existing nodes to new list.
            HarmonicaNode[] tmpArray = new HarmonicaNode[nodes.Length + 1];
            // Each append copies every existing node into a new array one longer.
            for (int i = 0; i < this.nodes.Length; i++)
            {
                // The new last slot is left null for the caller to fill right after this call.
                tmpArray[i] = this.nodes[i];
            }

            // Replace old list with new list.
            this.nodes = tmpArray;
        }

        /// <summary>
        /// Adds a HarmonicaNode object to the collection.
        /// </summary>
        /// <param name="value">HarmonicaNode object to add.</param>
        /// <returns>Returns the new amount of nodes in the group.</returns>
        public virtual int Add(HarmonicaNode value)
        {
            // Make sure that value is not null.
            if (value != null)
            {
                // The node goes into the empty slot just appended at the end.
                this.AddEmptyNodeToList();
                this.nodes[this.nodes.Length - 1] = value;

                // If control has been created then added
                // need to be added to Harmonica.
                if (this.harmonica != null)
                {
                    // Each node button is 20 pixels high and as wide as the Harmonica at the
                    // moment of adding.
                    this.nodes[this.nodes.Length - 1].NodeButton.Size = new System.Drawing.Size(this.harmonica.Width, 20);
                    // Buttons are stacked at 20-pixel steps by position in the array; the third
                    // node is placed at y = 40.
                    this.nodes[this.nodes.Length - 1].NodeButton.Location = new System.Drawing.Point(0, (this.nodes.Length -1) * 20);
                    // The node itself, not only its button, becomes a child control of the
                    // Harmonica.
                    this.harmonica.Controls.Add(nodes[nodes.Length - 1]);
                }
            }

            // A null value is ignored, and the count is still returned.
            if (nodes == null) return 0;
            return this.nodes.Length;
        }

        /// <summary>
        /// Add an array of HarmonicaNode objects to the collection.
        /// </summary>
        /// <param name="range">HarmonicaNode objects to add.</param>
        /// <returns>Returns the new amount of nodes in the group.</returns>
        public virtual int AddRange(HarmonicaNode[] range)
        {
            // Make sure range is not null or empty.
            if (range != null && range.Length > 0)
            {
                // Loop through the nodes and add them.
                for (int i = 0; i < range.Length; i++)
                {
                    // Null entries are skipped, so they take no position and do not shift the
                    // 20-pixel stacking of later nodes.
                    if (range[i] != null)
                    {
                        this.AddEmptyNodeToList();
                        this.nodes[this.nodes.Length - 1] = range[i];

                        // If control has been created then added
                        // need to be added to Harmonica.
                        if (this.harmonica != null)
                        {
                            this.nodes[this.nodes.Length - 1].NodeButton.Size = new System.Drawing.Size(this.harmonica.Width, 20);
                            // The position comes from the array length after appending, so with
                            // two nodes already present the next one is placed at y = 40.
                            this.nodes[this.nodes.Length - 1].NodeButton.Location = new System.Drawing.Point(0, (this.nodes.Length - 1) * 20);
                            this.harmonica.Controls.Add(nodes[nodes.Length - 1]);
                        }
                    }
                }
            }

            if (nodes == null) return 0;
            return this.nodes.Length;
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            // The array is emptied, and the nodes and their buttons leave the Harmonica.
            this.nodes = new HarmonicaNode[0];
            this.harmonica.Controls.Clear();
        }

        /// <summary>
        /// Checks if the specified value is part of the collection.
        /// </summary>
        /// <param name="value">HarmonicaNode object to look for in the collection.</param>
        /// <returns>Returns true of the object was found.</returns>
        public virtual bool Contains(HarmonicaNode value)
        {
            // Comparison is by reference and the whole list is scanned even after a match.
            bool isValueFoundInGroup = false;

            if (this.nodes != null && this.nodes.Length > 0)
            {
                for (int i = 0; i < this.nodes.Length; i++)
                {
                    // Check if value was found.
                    if (this.nodes[i] == value)
                    {
                        isValueFoundInGroup = true;
                    }
                }
            }
            return isValueFoundInGroup;
        }

        /// <summary>
        /// Returns the index in the group of the specified HarmonicaNode object.
        /// </summary>
        /// <param name="value">HarmonicaNode object.</param>
        /// <returns>Returns the index of the HarmonicaNode object.</returns>
        public virtual int IndexOf(HarmonicaNode value)
        {
            // The scan runs to the end, so for a node held twice the last matching index is
            // returned.
            int searchedIndex = -1;
            if (this.nodes != null && this.nodes.Length > 0)
            {
                for (int i = 0; i < this.nodes.Length; i++)
                {
                    // Check if value was found.
                    if (this.nodes[i] == value)
                    {
                        searchedIndex = i;
                    }
                }
            }
            return searchedIndex;
        }

        /// <summary>
        /// Inserts the specified HarmonicaNode object at the specified index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="value">HarmonicaNode object.</param>
        public virtual void Insert(int index, HarmonicaNode value)
        {
            // A null value throws, unlike Add, which ignores null.
            if (value != null)
            {
                if (this.nodes == null)
                {
                    this.nodes = new HarmonicaNode[0];
                }

                // An index below 0 or past the end becomes an append; with 2 nodes an index of 5
                // places the value at 2.
                if (index < 0 || index > this.nodes.Length)
                {
                    index = this.nodes.Length;
                }

                HarmonicaNode[] tmpArray = new HarmonicaNode[this.nodes.Length + 1];
                int listIndex = 0;
                // With old [A,B] and index 0 the result is [value,A,B].
                for (int i = 0; i < tmpArray.Length; i++)
                {
                    if (index == i)
                    {
                        tmpArray[i] = value;
                    }
                    else
                    {
                        tmpArray[i] = this.nodes[listIndex];
                        listIndex++;
                    }
                }
                // The inserted node joins the Harmonica, which stacks the buttons in the new order.
                this.nodes = tmpArray;
                this.harmonica.Controls.Add(value);
            }
            else
            {
                // Thrown only for a null value.
                throw new Exception("Value type is not of type HarmonicaNode.");
            }
        }

        /// <summary>
        /// Checks whether the list has a fixed size.
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                // This list is always dynamic.
                return false;
            }
        }

        /// <summary>
        /// Checks whether the list is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // This list is never read only.
                return false;
            }
        }

        /// <summary>
        /// Removes the specified HarmonicaNode object.
        /// </summary>
        /// <param name="value">HarmonicaNode object to remove.</param>
        public virtual void Remove(HarmonicaNode value)
        {
            // Make sure list is not null.
            if (this.nodes != null && this.nodes.Length >= 1)
            {
                // A node that is not in the list leaves it as it is.
                if (!this.Contains(value))
                {
                    return;
                }

                // Create a new list with one less element.
                HarmonicaNode[] tmpArray = new HarmonicaNode[this.nodes.Length - 1];
                // Write position in the smaller array; it moves only for kept nodes.
                int arrayIndex = 0;
                for (int i = 0; i < this.nodes.Length; i++)
                {
                    // Copy every other element to the new list.
                    if (this.nodes[i] != value)
                    {
                        tmpArray[arrayIndex] = this.nodes[i];
                        arrayIndex++;
                    }
                }
                // The node and its button leave the Harmonica, and the buttons below it move up.
                this.nodes = tmpArray;
                this.harmonica.Controls.Remove(value);
            }
            else
            {
                // Removing from an empty or never-filled collection throws.
                throw new Exception("List is empty.");
            }
        }

        /// <summary>
        /// Removes the HarmonicaNode object at the specified index.
        /// </summary>
        /// <param name="index">Index.</param>
        public void RemoveAt(int index)
        {
            // Make sure we can remove an element.
            if (this.IsReadOnly || this.IsFixedSize)
            {
                // Both properties always return false here, so this check never throws.
                throw new NotSupportedException( "List is either read-only or a fixed size.");
            }

            // Make sure list is not null.
            if (this.nodes != null && this.nodes.Length >= 1)
            {
                // An index below 0 or past the end is rejected; with 3 nodes an index of 3 or
                // more throws.
                if (this.nodes.Length - 1 < index || index < 0)
                {
                    throw new ArgumentOutOfRangeException("Index is out of range.");
                }

                // Create a new list with one less element.
                HarmonicaNode[] tmpArray = new HarmonicaNode[this.nodes.Length - 1];
                int arrayIndex = 0;
                for (int i = 0; i < this.nodes.Length; i++)
                {
                    // Copy every other element to the new list.
                    if (i != index)
                    {
                        tmpArray[arrayIndex] = this.nodes[i];
                        arrayIndex++;
                    }
                }
                // As in Remove, the node and its button leave the Harmonica.
                HarmonicaNode removedNode = this.nodes[index];
                this.nodes = tmpArray;
                this.harmonica.Controls.Remove(removedNode);
            }
            else
            {
                throw new Exception("List is empty.");
            }
        }

        #region IList Members

        /// <summary>
        /// Gets/Sets the HarmonicaNode object at the specified index.
        /// </summary>
        public virtual HarmonicaNode this[int index]
        {
            get
            {
                // The index goes straight to the array, so an index out of range, or any read
                // while the array is null, throws.
                return this.nodes[index];
            }
            set
            {
                // The old node leaves the Harmonica as in RemoveAt, and the new one joins it in
                // its place, as in Insert.
                this.RemoveAt(index);
                this.Insert(index, value);
            }
        }

        /// <summary>
        /// Copies the content of the list to the specified array, from the 
        /// specified array index.
        /// </summary>
        /// <param name="array">Array to copy to.</param>
        /// <param name="index">Index in Array to copy to.</param>
        public void CopyTo(Array array, int index)
        {
            if (this.nodes != null)
            {
                // The start index must lie within the target array; an empty collection copies
                // nothing.
                if (index < 0 || index > array.Length)
                {
                    throw new ArgumentOutOfRangeException("The index is out of range.");
                }

                // The target needs index + Count slots; with 4 nodes and index 1 it must hold at
                // least 5.
                if (array.Length - index < this.Count)
                {
                    throw new ArgumentException("Array cannot hold all values.");
                }

                // Every node is copied, the first to array[index] and the rest after it.
                for (int i = 0; i < this.nodes.Length; i++)
                {
                    array.SetValue(this.nodes[i], index + i);
                }
            }
            else
            {
                // Thrown when nothing has ever been added; an emptied collection fails the index
                // check instead.
                throw new Exception("No nodes avaliabel.");
            }
        }

        /// <summary>
        /// Gets the amount of elements in the list.
        /// </summary>
        public int Count
        {
            get
            {
                if (this.nodes == null)
                    return 0;
                return this.nodes.Length;
            }
        }

        /// <summary>
        /// Access to the list is not synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// No node is used as synchronization root.
        /// </summary>
        public HarmonicaNode SyncRoot
        {
            get
            {
                // This public SyncRoot returns null; ICollection.SyncRoot below returns the
                // collection itself.
                return null;
            }
        }
        #endregion IList Members

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new HarmonicaEnumerator(this);
        }

        #endregion IEnumerable Members

        #region IEnumerable Members

        /// <summary>
        /// Adds a HarmonicaNode object to the collection.
        /// </summary>
        /// <param name="value">HarmonicaNode object to add.</param>
        /// <returns>Returns the index of the added node.</returns>
        int IList.Add(object value)
        {
            // Null or values of other types are ignored and 0 is returned. An added node is the
            // last, so its index is the new count less one.
            if (value != null && value is HarmonicaNode)
            {
                return this.Add((HarmonicaNode)value) - 1;
            }
            
            return 0;
        }

        /// <summary>
        /// Checks if the specified value is part of the collection.
        /// </summary>
        /// <param name="value">HarmonicaNode an object to look for 
        /// in the collection.</param>
        /// <returns>Returns true of the object exits in the collection.</returns>
        bool IList.Contains(object value)
        {
            return (value != null && value is HarmonicaNode && this.Contains((HarmonicaNode)value));
        }

        /// <summary>
        /// Returns the index in the group of the specified HarmonicaNode object.
        /// </summary>
        /// <param name="value">Value to find.</param>
        /// <returns>Returns the index of the node in the collection or -1 if it is not found.</returns>
        int IList.IndexOf(object value)
        {
            if (value != null && value is HarmonicaNode)
            {
                return this.IndexOf((HarmonicaNode)value);
            }

            return -1;
        }

        /// <summary>
        /// Inserts the specified value at the chosen index.
        /// </summary>
        /// <param name="index">Index in the list where the value is going to be inserted.</param>
        /// <param name="value">New content.</param>
        void IList.Insert(int index, object value)
        {
            // A null or wrong-typed value is ignored, so Insert's throw is never reached through
            // this path.
            if (value != null && value is HarmonicaNode)
            {
                this.Insert(index, (HarmonicaNode)value);
            }
        }

        /// <summary>
        /// Removes the specified value.
        /// </summary>
        /// <param name="value">HarmonicaNode object to remove.</param>
        void IList.Remove(object value)
        {
            if (value != null && value is HarmonicaNode)
            {
                this.Remove((HarmonicaNode)value);
            }
        }

        /// <summary>
        /// Gets/Sets the value at the specified index.
        /// </summary>
        object IList.this[int index]
        {
            get { return this[index]; }
            set
            {
                // Null or a wrong type leaves the slot unchanged without an error.
                if (value != null && value is HarmonicaNode)
                {
                    this[index] = (HarmonicaNode)value;
                }
            }
        }

        /// <summary>
        /// Returns the collection itself.
        /// </summary>
        object ICollection.SyncRoot
        {
            get { return this; }
        }

        #endregion IEnumerable Members

    }
}
