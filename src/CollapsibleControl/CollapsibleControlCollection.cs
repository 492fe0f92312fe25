namespace Pridario.Controls.CollapsibleControl
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// Provides a means for defining a collection of CollapsibleControl
    /// controls.
    /// </summary>
    public class CollapsibleControlCollection : IList
    {
        #region Private Members

        /// <summary>
        /// List of nodes
        /// </summary>
        private CollapsibleItem[] listItems;

        /// <summary>
        /// Reference to collapisble controll
        /// </summary>
        private CollapsibleControl collapsibleControl;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Initialize a new instance of <see cref="CollapsibleControlCollection"/>.
        /// </summary>
        /// <param name="collapsibleControl"></param>
        public CollapsibleControlCollection(CollapsibleControl collapsibleControl)
        {
            this.collapsibleControl = collapsibleControl;
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Add an emty node to the list.
        /// </summary>
        private void AddEmptyNodeToList()
        {            
            // The backing array starts out null, so every path that reads it first checks for null
            // or creates an empty array here.
            if (listItems == null)
            {
                listItems = new CollapsibleItem[0];
            }

            //Add an emty node to list
            CollapsibleItem[] tempList = new CollapsibleItem[listItems.Length + 1];
            for (int i = 0; i < listItems.Length; i++)
            {
                tempList[i] = listItems[i];
            }
            listItems = tempList;
        }

        #endregion Private Methods

        #region Methods

        #region IList

        /// <summary>
        /// Adds an item to the <see cref="CollapsibleControlCollection"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The position into which the new element was inserted.</returns>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual int Add(CollapsibleItem value)
        {
            if (value != null)
            {
                // The new section takes the panel's current width before it is shown, so it does
                // not appear at its own default width.
                value.Width = collapsibleControl.Width;
                // The array is grown before the item is stored, so the new item always sits at
                // index Length - 1, which the lines below use.
                AddEmptyNodeToList();
                listItems[listItems.Length - 1] = value;

                #region update Window Controls
                if (collapsibleControl != null)
                {
                    // Layout is suspended so that adding the header and body does not trigger a
                    // layout pass for each control.
                    collapsibleControl.Panel.SuspendLayout();
                    // The item and its header each subscribe to ControlResize, so they follow
                    // later size changes of the panel.
                    collapsibleControl.ControlResize += new CollapsibelControlResizeEventHandler(
                        listItems[listItems.Length - 1].OnResize);
                    collapsibleControl.ControlResize += new CollapsibelControlResizeEventHandler(
                        listItems[listItems.Length - 1].Header.OnResize);
                    // Header state changes are routed to the owning control, which can then
                    // rearrange the sections when a header expands or collapses.
                    listItems[listItems.Length - 1].Header.ListHeaderStateChanged +=
                        new ListHeaderStateChangedEventHandler(collapsibleControl.ListHeaderStateChanged);

                    // The header is added before its body, so the two controls sit next to each
                    // other in the panel's Controls order.
                    collapsibleControl.Panel.Controls.Add(listItems[listItems.Length - 1].Header);
                    collapsibleControl.Panel.Controls.Add(listItems[listItems.Length - 1]);

                    // The owning control's panel resize handler is called directly, so the
                    // sections are arranged at once rather than on the next real resize.
                    collapsibleControl.Panel_Resize(null, new EventArgs());

                    // ResumeLayout(false) skips the pending layout, and the explicit PerformLayout
                    // then runs a single pass.
                    collapsibleControl.Panel.ResumeLayout(false);
                    collapsibleControl.Panel.PerformLayout();
                }
                #endregion update Window Controls
            }

            // A null value adds nothing, so for an empty collection 0 is returned. Otherwise the
            // index of the last item is returned, for example 2 after adding a third item.
            if (listItems == null)
            {
                return 0;
            }

            return listItems.Length - 1;
        }

        /// <summary>
        /// Adds the elements of an arry to the end of this <see cref="CollapsibleControlCollection"/>.
        /// </summary>
        /// <param name="range"></param>
        /// <returns>The nuber of elements added</returns>
        public virtual int AddRange(CollapsibleItem[] range)
        {
            // A null or empty array changes nothing and only returns the current count.
            if ((range != null) && (range.Length > 0))
            {
                // Layout is suspended once for the whole range instead of once per item, as Add
                // does.
                collapsibleControl.Panel.SuspendLayout();

                for (int i = 0; i < range.Length; i++)
                {
                    // Null entries are skipped, so adding [a, null, b] adds two items.
                    if (range[i] != null)
                    {
                        // As in Add, the section takes the control's current width.
                        range[i].Width = collapsibleControl.Width;
                        AddEmptyNodeToList();
                        listItems[listItems.Length - 1] = range[i];

                        #region update Window Controls
                        if (collapsibleControl != null)
                        {
                            //Add the collapsible control to Collapsible control Event
                            collapsibleControl.ControlResize += new CollapsibelControlResizeEventHandler(
                                listItems[listItems.Length - 1].OnResize);
                            collapsibleControl.ControlResize += new CollapsibelControlResizeEventHandler(
                                listItems[listItems.Length - 1].Header.OnResize);
                            listItems[listItems.Length - 1].Header.ListHeaderStateChanged +=
                                new ListHeaderStateChangedEventHandler(collapsibleControl.ListHeaderStateChanged);

                            collapsibleControl.Panel.Controls.Add(listItems[listItems.Length - 1].Header);
                            collapsibleControl.Panel.Controls.Add(listItems[listItems.Length - 1]);
                        }
                        #endregion update Window Controls
                    }
                }
                // As in Add, the sections are fitted and stacked at once.
                collapsibleControl.Panel_Resize(null, new EventArgs());
                collapsibleControl.Panel.ResumeLayout(false);
                collapsibleControl.Panel.PerformLayout();
            }

            if (listItems == null)
            {
                return 0;
            }

            return listItems.Length;
        }

        /// <summary>
        /// Clear alle elements
        /// </summary>
        public void Clear()
        {
            // Clearing the panel's controls also removes any other child controls of the panel,
            // not only the section headers and bodies.
            collapsibleControl.Panel.SuspendLayout();
            // As in Remove, the cleared sections stop following the panel's size.
            if (listItems != null)
            {
                foreach (CollapsibleItem item in listItems)
                {
                    collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                        item.OnResize);
                    collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                        item.Header.OnResize);
                }
            }
            collapsibleControl.Panel.Controls.Clear();
            collapsibleControl.Panel.ResumeLayout(false);
            collapsibleControl.Panel.PerformLayout();
            // The array is reset to empty rather than null, so Count reports 0 through its length.
            listItems = new CollapsibleItem[0];
        }

        /// <summary>
        /// Determinse If the list contains a sepecific node
        /// </summary>
        /// <param name="value">The node to be located in the List The value can be null</param>
        /// <returns>True if node found false if the node does not exist in the List of nodes</returns>
        public virtual bool Contains(CollapsibleItem value)
        {
            bool result = false;
            if (listItems != null)
            {
                if (listItems.Length > 0)
                {
                    for (int i = 0; i < listItems.Length; i++)
                    {
                        // Items are compared by reference, and the loop visits every element even
                        // after a match.
                        if (listItems[i] == value)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Determines the index of particular node.
        /// </summary>
        /// <param name="value">The node to locale in the list. The value can be null</param>
        /// <returns>The index of the node if found in the under lying list otherwise -1</returns>
        public virtual int IndexOf(CollapsibleItem value)
        {
            int returnValue = -1;
            if (listItems != null && listItems.Length > 0)
            {
                for (int i = 0; i < listItems.Length; i++)
                {
                    // The loop does not stop at a match, so when an item is stored more than once
                    // the last index is returned.
                    if (listItems[i] == value)
                    {
                        returnValue = i;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Inserts an element into the <see cref="CollapsibleControlCollection"/> 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public virtual void Insert(int index, CollapsibleItem value)
        {
            // A null value is rejected with an exception, while Add ignores a null value without
            // one.
            if (value != null)
            {
                if (listItems == null)
                {
                    listItems = new CollapsibleItem[0];
                }

                // The new array is one longer, so [a, b, c] with x inserted at 1 gives [a, x, b, c].
                CollapsibleItem[] tempList = new CollapsibleItem[listItems.Length + 1];

                //Resort list an insert node
                int j = 0;
                for (int i = 0; i < tempList.Length; i++)
                {
                    if (index == i)
                    {
                        tempList[i] = value;
                    }
                    else
                    {
                        tempList[i] = listItems[j];
                        j++;
                    }
                }

                listItems = tempList;

                #region update Window Controls
                // The section controls are taken off the panel and then added again in list order,
                // so the on-screen order follows the new array order.
                collapsibleControl.Panel.SuspendLayout();

                foreach (CollapsibleItem item in listItems)
                {
                    collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                        item.OnResize);
                    collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                        item.Header.OnResize);

                    collapsibleControl.Panel.Controls.Remove(item.Header);
                    collapsibleControl.Panel.Controls.Remove(item);
                }
                #endregion update Window Controls

                foreach (CollapsibleItem item in listItems)
                {
                    collapsibleControl.ControlResize += new CollapsibelControlResizeEventHandler(
                        item.OnResize);
                    collapsibleControl.ControlResize += new CollapsibelControlResizeEventHandler(
                        item.Header.OnResize);

                    collapsibleControl.Panel.Controls.Add(item.Header);
                    collapsibleControl.Panel.Controls.Add(item);
                }
                value.Header.ListHeaderStateChanged +=
                    new ListHeaderStateChangedEventHandler(collapsibleControl.ListHeaderStateChanged);

                #region update Window Controls
                collapsibleControl.Panel_Resize(null, new EventArgs());
                collapsibleControl.Panel.ResumeLayout(false);
                collapsibleControl.Panel.PerformLayout();
                #endregion update Window Controls
            }
            else
            {
                // This exception is thrown only for a null value.
                throw new Exception("Value type is not of type Control.");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="CollapsibleControlCollection"/> has a fixed size.
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="CollapsibleControlCollection"/> is read only
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the first occurence of a specific <see cref="CollapsibleItem" /> from the <see cref="CollapsibleControlCollection"/>
        /// </summary>
        /// <param name="value">The value can be null have the </param>
        public virtual void Remove(CollapsibleItem value)
        {
            #region update Window Controls
            // Removing from an empty or null list throws, even when the value is not present.
            if (listItems != null && listItems.Length >= 1)
            {
                // An item that is not in the list leaves it as it is.
                if (!Contains(value))
                {
                    return;
                }

                CollapsibleItem[] tempList = new CollapsibleItem[listItems.Length - 1];

                //Resort node list an remove the node
                int j = 0;

                collapsibleControl.Panel.SuspendLayout();

                for (int i = 0; i < listItems.Length; i++)
                {
                    // Every element equal to the value is left out of the new array, along with
                    // its header and body controls.
                    if (listItems[i] != value)
                    {
                        tempList[j] = listItems[i];
                        j++;
                    }
                    else
                    {
                        // The handlers are unsubscribed before the controls are removed, so a
                        // removed section no longer reacts to the panel resizing.
                        collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                            listItems[i].OnResize);
                        collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                            listItems[i].Header.OnResize);
                        
                        collapsibleControl.Panel.Controls.Remove(listItems[i].Header);
                        collapsibleControl.Panel.Controls.Remove(listItems[i]);
                    }
                }

                listItems = tempList;

                // The sections below the removed one move up.
                collapsibleControl.Panel_Resize(null, new EventArgs());
                collapsibleControl.Panel.ResumeLayout(false);
                collapsibleControl.Panel.PerformLayout();
            }
            else
            {
                throw new Exception("List is empty.");
            }
            #endregion update Window Controls
        }

        /// <summary>
        /// Removes the element at the specific position <paramref name="index"/>
        /// </summary>
        /// <param name="index">The index of the element to remove</param>
        public void RemoveAt(int index)
        {
            // Both properties always return false, so this branch does not run with the current
            // code.
            if (IsReadOnly || IsFixedSize)
            {
                throw new NotSupportedException("List is either read-only or a fixed size.");
            }
            else
              if (listItems != null && listItems.Length >= 1)
            {
                // Both bounds are checked. For a list of 3, index 3 or -1 throws
                // ArgumentOutOfRangeException.
                if ((listItems.Length - 1) < index || index < 0)
                {
                    throw new ArgumentOutOfRangeException("Index is out of range.");
                }

                CollapsibleItem[] tempList = new CollapsibleItem[listItems.Length - 1];

                //Resort list an remove node
                int j = 0;

                collapsibleControl.Panel.SuspendLayout();

                // Elements before the index keep their positions and later ones shift down by one.
                // For example, removing index 1 from [a, b, c] gives [a, c].
                for (int i = 0; i < listItems.Length; i++)
                {
                    if (i != index)
                    {
                        tempList[j] = listItems[i];
                        j++;
                    }
                    else
                    {
                        collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                            listItems[i].OnResize);
                        collapsibleControl.ControlResize -= new CollapsibelControlResizeEventHandler(
                            listItems[i].Header.OnResize);
                        collapsibleControl.Panel.Controls.Remove(listItems[i].Header);
                        collapsibleControl.Panel.Controls.Remove(listItems[i]);
                    }
                }

                listItems = tempList;

                // The sections below the removed one move up.
                collapsibleControl.Panel_Resize(null, new EventArgs());
                collapsibleControl.Panel.ResumeLayout(false);
                collapsibleControl.Panel.PerformLayout();
            }
            else
            {
                throw new Exception("List is empty.");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="CollapsibleItem"/> at the specififed index.
        /// </summary>
        public virtual CollapsibleItem this[int index]
        {
            get
            {
                return listItems[index];
            }
            // The old section leaves the panel as in RemoveAt, and the new one takes its place,
            // with its resize handlers, as in Insert.
            set
            {
                RemoveAt(index);
                Insert(index, value);
            }
        }
        #endregion IList

        #region ICollection

        public void CopyTo(Array array, int index)
        {
            if (listItems != null)
            {
                // The index is the position in the target array that takes the first item; an
                // empty list copies nothing.
                if (index < 0 || index > array.Length)
                {
                    throw new ArgumentOutOfRangeException("The index is out of range.");
                }

                // For a list of 5 with index 2, the target array must hold at least 7 elements.
                if (array.Length - index < this.Count)
                {
                    throw new ArgumentException("Array cannot hold all values.");
                }

                int j = 0;
                while (j < listItems.Length)
                {
                    array.SetValue(listItems[j], index + j);
                    j++;
                }
            }
            else
            {
                throw new Exception("No nodes avaliabel.");
            }
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="CollapsibleControlCollection"/>
        /// </summary>
        public int Count
        {
            get
            {
                if (listItems == null)
                {
                    return 0;
                }
                else
                {
                    return listItems.Length;
                }
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a object that can be used to synchronize access to the <see cref="CollapsibleControlCollection"/>
        /// </summary>
        public Control SyncRoot
        {
            get
            {
                // The owning control is returned as the synchronization object, so a lock on it is
                // shared with anything else that locks the control.
                return collapsibleControl;
            }
        }
        #endregion ICollection

        #region IEnumerable
        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new CollapsibleControlEnumerator(this);
        }
        #endregion IEnumerable
        #endregion Methods

        #region IList explicite interface implementation
        int IList.Add(object value)
        {
            // Values that are not a CollapsibleItem are ignored, and 0 is returned instead of a
            // position.
            if (value != null && value is CollapsibleItem)
            {
                return this.Add((CollapsibleItem)value);
            }
            else
            {
                return (0);
            }
        }

        bool IList.Contains(object value)
        {
            return (value != null && value is CollapsibleItem ? this.Contains((CollapsibleItem)value) : false);
        }

        int IList.IndexOf(object value)
        {
            return (value != null && value is CollapsibleItem ? this.IndexOf((CollapsibleItem)value) : -1);
        }

        /// <summary>
        /// Values that are not a CollapsibleItem are dropped silently, so the typed Insert and its
        /// exception are never reached for them.
        /// </summary>
        void IList.Insert(int index, object value)
        {
            if (value != null && value is CollapsibleItem)
                this.Insert(index, (CollapsibleItem)value);
        }

        void IList.Remove(object value)
        {
            if (value != null && value is CollapsibleItem)
                this.Remove((CollapsibleItem)value);
        }

        object IList.this[int index]
        {
            get
            {
                return (this[index]);
            }
            set
            {
                if (value != null && value is CollapsibleItem)
                    this[index] = (CollapsibleItem)value;
            }
        }

        #endregion

        #region ICollection explicite interface implementation
        object ICollection.SyncRoot
        {
            get
            {
                return (this.SyncRoot);
            }
        }
        #endregion
    }
}
