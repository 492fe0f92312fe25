using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Pridario.Controls.NavigationPane;

namespace Pridario.Controls.NavigationPane
{
    /// <summary>
    /// Collection for NavigationPaneItem objects.
    /// This collection is used by the NavigationPane control.
    /// </summary>
    public class NavigationPaneCollection : IList 
    {
        #region Fields (2) 

        /// <summary>
        /// Backing array, grown or shrunk by whole-array copies on every change; stays null until
        /// the first add or insert, and Count reports 0 while it is null.
        /// </summary>
        private NavigationPaneItem[] listItems;
        /// <summary>
        /// The pane whose button panel (Panel1) and display panel (Panel2) this collection keeps in
        /// step with the array.
        /// </summary>
        private NavigationPane controlSelector;

        #endregion Fields 

        #region Public Constructors (1) 

        /// <summary>
        /// Constructor.
        /// This constructor must get a reference to the NavigationPane
        /// control that this collection is contained in.
        /// </summary>
        /// <param name="controlSelector">NavigationPane control.</param>
        public NavigationPaneCollection(NavigationPane controlSelector)
        {
            // The pane reference is kept for the collection's whole life; every add, insert,
            // remove and clear works on its NodeContainer.
            this.controlSelector = controlSelector;
        }

        #endregion Public Constructors 

        #region Private Methods (1) 

        /// <summary>
        /// Creates a new element in the list.
        /// </summary>
        private void AddEmptyNodeToList()
        {
            // Check if a new list needs to be built.
            if( listItems == null )
            {
                // A zero-length array lets the copy below run the same way on the first add as on
                // later ones.
                listItems = new NavigationPaneItem[0];
            }

            // Copy existing elements to new list.
            NavigationPaneItem[] tmpArray = new NavigationPaneItem[listItems.Length + 1];
            // Each append copies all existing items, so adding n items one by one costs on the
            // order of n squared copies.
            for( int i = 0; i < listItems.Length; i++ )
            {
                // The new last slot stays null until the caller fills it, so every caller must
                // assign listItems[Length - 1] right after this call.
                tmpArray[i] = listItems[i];
            }

            // Replace old list with new list.
            listItems = tmpArray;
        }

        #endregion Private Methods 

        #region Public Methods (10) 

        /// <summary>
        /// Adds a NavigationPaneItem object to the collection.
        /// </summary>
        /// <param name="value">NavigationPaneItem object to add.</param>
        /// <returns>Returns the new amount of nodes in the group.</returns>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public virtual int Add(NavigationPaneItem value)
        {
            // Make sure value is not null.
            if( value != null )
            {
                // The item takes the pane's current width so its button fills the button panel.
                value.Width = this.controlSelector.Width;

                // Add new element to list.
                AddEmptyNodeToList();
                // The empty slot just appended is always the last one, so the new item goes there.
                listItems[listItems.Length - 1] = value;

                // If the visual control has been created then added
                // need to be added to NavigationPane.
                if( controlSelector != null )
                {
                    // Do not draw untill everything is correctly set.
                    controlSelector.NodeContainer.SuspendLayout();

                    // Add button to NavigationPane.
                    controlSelector.NodeContainer.Panel1.Controls.Add(
                        listItems[listItems.Length - 1].Button);
                    // Fill docking makes the display control take the whole of Panel2 once it is
                    // shown there.
                    listItems[listItems.Length-1].DisplayControl.Dock = DockStyle.Fill;

                    // Add event to navigation button
                    this.listItems[this.listItems.Length - 1].PaneClick +=new NavigationButtonClickEventHandler(this.controlSelector.navigationButton_Click);

                    // Continue drawing.
                    controlSelector.NodeContainer.ResumeLayout(false);
                    // Layout is run once here so the new button is placed with the others before
                    // the splitter is reset below.
                    controlSelector.NodeContainer.PerformLayout();

                    // Only the first item added to an empty pane becomes the shown control; later
                    // items add just their buttons and wait for a button click.
                    if( controlSelector.CurrentControl == null)
                    {
                        controlSelector.CurrentControl = listItems[listItems.Length - 1].DisplayControl;
                        // Panel2 gets only the current control here, so it shows one item's
                        // display control at a time.
                        controlSelector.NodeContainer.Panel2.Controls.Add(this.controlSelector.CurrentControl);
                    }

                    // The splitter is recomputed after each add because the button panel has just
                    // grown by one button.
                    controlSelector.ResetSplitterdistance();
                }
            }
            
            // A null value is skipped without error, and the count is still returned.
            if(listItems == null)
                return 0;
            return listItems.Length;
        }

        /// <summary>
        /// Add an array of NavigationPaneItem objects to the collection.
        /// </summary>
        /// <param name="range">NavigationPaneItem objects to add.</param>
        /// <returns>Returns the new amount of nodes in the group.</returns>
        public virtual int AddRange(NavigationPaneItem[] range)
        {
            // Make sure range is not null or empty.
            if( range != null && range.Length > 0 )
            {
                // Loop through the nodes and add them.
                for( int i = 0; i < range.Length; i++ )
                {
                    // Null entries are skipped, so the returned count can be smaller than the
                    // number of non-null array entries plus the old count only when entries were
                    // null.
                    if( range[i] != null )
                    {
                        // As in Add, the item takes the pane's current width.
                        range[i].Width = this.controlSelector.Width;

                        // Add new element to list.
                        AddEmptyNodeToList();
                        listItems[listItems.Length-1] = range[i];

                        // If the visual control has been created then added
                        // need to be added to NavigationPane.
                        if( controlSelector != null )
                        {
                            // Do not draw untill everything is correctly set.
                            controlSelector.NodeContainer.SuspendLayout();

                            // Add button to NavigationPane.
                            controlSelector.NodeContainer.Panel1.Controls.Add(
                                listItems[listItems.Length -1].Button);

                            // Add event to navigation button
                            this.listItems[this.listItems.Length - 1].PaneClick += new NavigationButtonClickEventHandler(this.controlSelector.navigationButton_Click);

                            // Continue drawing.
                            controlSelector.NodeContainer.ResumeLayout(false);
                            // Each item gets its own suspend and resume pair, so layout runs once
                            // per added item.
                            controlSelector.NodeContainer.PerformLayout();

                            // As in Add, only the first item of an empty pane becomes the shown
                            // control.
                            if (controlSelector.CurrentControl == null)
                            {
                                controlSelector.CurrentControl = listItems[listItems.Length - 1].DisplayControl;
                                controlSelector.NodeContainer.Panel2.Controls.Add(this.controlSelector.CurrentControl);
                            }

                        }
                    }
                }
                // The splitter is reset once after the whole range, not per item.
                controlSelector.ResetSplitterdistance();
            }
            if(listItems == null)
                return 0;
            return listItems.Length;
        }

        /// <summary>
        /// Removes every item, detaches their click handlers and empties both panels, leaving an
        /// empty but non-null array.
        /// </summary>
        public void Clear()
        {
            if (this.listItems != null)
            {
                foreach (NavigationPaneItem item in this.listItems)
                {
                    // An exception raised while detaching one item's handler is swallowed so the
                    // loop can still detach the rest.
                    try
                    {
                        item.PaneClick -= new NavigationButtonClickEventHandler(controlSelector.navigationButton_Click);

                    }
                    catch
                    {
                    }
                }
            }
            // Both panels are emptied outright, so any control placed there by other code is
            // removed as well.
            this.controlSelector.NodeContainer.Panel1.Controls.Clear();
            this.controlSelector.NodeContainer.Panel2.Controls.Clear();
            // Nothing is shown now, so the next item added is shown again.
            this.controlSelector.CurrentControl = null;
            this.controlSelector.ResetSplitterdistance();
            // A zero-length array, not null, is left behind; Count reports 0 either way.
            this.listItems = new NavigationPaneItem[0];
        }

        /// <summary>
        /// Checks if the specified value is part of the collection.
        /// </summary>
        /// <param name="value">NavigationPaneItem object to look for in the collection.</param>
        /// <returns>Returns true of the object was found.</returns>
        public virtual bool Contains(NavigationPaneItem value)
        {
            // The whole list is scanned even after a match; comparison is by reference.
            bool isValueFoundInGroup = false;
            if( listItems != null && listItems.Length > 0 )
            {
                for( int i = 0; i < listItems.Length; i++ )
                {
                    // Check if value was found.
                    if( listItems[i] == value )
                    {
                        isValueFoundInGroup = true;
                    }
                }
            }
            return isValueFoundInGroup;
        }

        /// <summary>
        /// Returns the index in the group of the specified NavigationPaneItem object.
        /// </summary>
        /// <param name="value">NavigationPaneItem object.</param>
        /// <returns>Returns the index of the NavigationPaneItem object.</returns>
        public virtual int IndexOf(NavigationPaneItem value)
        {
            // The scan runs to the end, so when the same item is held twice the last matching
            // index is returned.
            int searchedIndex = -1;
            if( listItems != null && listItems.Length > 0 )
            {
                for( int i = 0; i < listItems.Length; i++ )
                {
                    // Check if value was found.
                    if( listItems[i] == value )
                    {
                        searchedIndex = i;
                    }
                }
            }
            return searchedIndex;
        }

        /// <summary>
        /// Inserts the specified NavigationPaneItem object at the specified index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="value">NavigationPaneItem object.</param>
        public virtual void Insert(int index, NavigationPaneItem value)
        {
            // A null value throws, unlike Add, which ignores null.
            if( value != null )
            {
                if( listItems == null )
                {
                    listItems = new NavigationPaneItem[0];
                }

                // An index below 0 or past the end becomes an append; for example, with 3 items an
                // index of 7 places the value at 3.
                if( index < 0 || index > listItems.Length )
                {
                    index = listItems.Length;
                }

                // The loop walks the new array, filling slot index with value and the others from
                // the old array in order; with old [A,B,C] and index 1 the result is
                // [A,value,B,C].
                NavigationPaneItem[] tmpArray = new NavigationPaneItem[listItems.Length + 1];
                int listIndex = 0;
                for( int i = 0; i < tmpArray.Length; i++ )
                {
                    if( index == i )
                    {
                        tmpArray[i] = value;
                    }
                    else
                    {
                        tmpArray[i] = listItems[listIndex];
                        listIndex++;
                    }
                }
                listItems = tmpArray;
                // After the array changes, the panels are rebuilt from scratch so the button order
                // matches the new array order.
                controlSelector.NodeContainer.SuspendLayout();

                // Remove events
                foreach (NavigationPaneItem item in this.listItems)
                {
                    // Detach failures are swallowed, as in Clear, so one item cannot stop the
                    // rebuild.
                    try
                    {
                        // The inserted item had no handler yet; removing a handler that was never
                        // added leaves its click event unchanged.
                        item.PaneClick -= new NavigationButtonClickEventHandler(controlSelector.navigationButton_Click);

                    }
                    catch
                    {
                    }
                }
                // The shown control is cleared too, and added back alone below.
                controlSelector.NodeContainer.Panel1.Controls.Clear();
                controlSelector.NodeContainer.Panel2.Controls.Clear();

                // Rebuilding items
                foreach (NavigationPaneItem item in this.listItems)
                {
                    // Buttons are added in array order, which gives the order they appear in the
                    // button panel.
                    controlSelector.NodeContainer.Panel1.Controls.Add(item.Button);
                    // Each handler is added exactly once here, having been removed for all items
                    // above.
                    item.PaneClick += new NavigationButtonClickEventHandler(controlSelector.navigationButton_Click);

                }
                // As in Add, Panel2 shows only the current control, and an empty pane shows the
                // inserted item's.
                if( controlSelector.CurrentControl == null )
                {
                    controlSelector.CurrentControl = value.DisplayControl;
                }
                controlSelector.NodeContainer.Panel2.Controls.Add(controlSelector.CurrentControl);

                controlSelector.NodeContainer.ResumeLayout(false);
                controlSelector.NodeContainer.PerformLayout();
                controlSelector.ResetSplitterdistance();

            }
            else
            {
                // Thrown only for a null value.
                throw new Exception("Value type is not of type Control.");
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
        /// Removes the specified NavigationPaneItem object.
        /// </summary>
        /// <param name="value">NavigationPaneItem object to remove.</param>
        public virtual void Remove(NavigationPaneItem value)
        {
            // Make sure list is not null.
            if( this.listItems != null && this.listItems.Length >= 1)
            {                           
                // A value that is not in the list leaves it as it is.
                if( !Contains(value) )
                {
                    return;
                }

                // Create a new list with one less element.
                NavigationPaneItem[] tmpArray = new NavigationPaneItem[listItems.Length - 1];
                // Write position in the smaller array; it moves only when an item is kept.
                int arrayIndex = 0;
                for( int i = 0; i < listItems.Length; i++ )
                {
                    // Copy this element to the new list.
                    if( listItems[i] != value )
                    {
                        tmpArray[arrayIndex] = listItems[i];
                        arrayIndex++;
                    }
                    // We found the value.
                    // Do not add the element to the list, and remove
                    // the element from the form.
                    else
                    {
                        // A matched item leaves the pane as well as the array: its handler is
                        // detached and its button and display control are taken off both panels.
                        controlSelector.NodeContainer.SuspendLayout();
                        listItems[i].PaneClick -= new NavigationButtonClickEventHandler(controlSelector.navigationButton_Click);

                        // Remove node from visual control.
                        controlSelector.NodeContainer.Panel1.Controls.Remove(listItems[i].Button);
                        // Removing the display control from Panel2 does nothing further if it was
                        // not the one being shown; if it was, nothing is shown until a click.
                        controlSelector.NodeContainer.Panel2.Controls.Remove(listItems[i].DisplayControl);     
                        if( controlSelector.CurrentControl == listItems[i].DisplayControl )
                        {
                            controlSelector.CurrentControl = null;
                        }
                        controlSelector.NodeContainer.ResumeLayout(false);
                        controlSelector.NodeContainer.PerformLayout();
                        controlSelector.ResetSplitterdistance();
                    }
                }
                listItems = tmpArray;
            }
            else
            {
                // Removing from an empty or never-filled collection throws rather than returning
                // quietly.
                throw new Exception("List is empty.");
            }
        }

        /// <summary>
        /// Removes the NavigationPaneItem object at the specified index.
        /// </summary>
        /// <param name="index">Index.</param>
        public void RemoveAt( int index )
        {
            // Make sure we can remove an element.
            if( IsReadOnly || IsFixedSize )
            {
                // Both properties always return false here, so this check never throws for this
                // class.
                throw new NotSupportedException("List is either read-only or a fixed size.");
            }

            // Make sure list is not null.
            if( listItems != null && listItems.Length >= 1)
            {
                // An index below 0 or past the end is rejected; for example, with 4 items an
                // index of 4 or more throws.
                if( listItems.Length - 1 < index || index < 0 )
                {
                    throw new ArgumentOutOfRangeException("Index is out of range.");
                }
                            
                // Create a new list with one less element.
                NavigationPaneItem[] tmpArray = new NavigationPaneItem[listItems.Length - 1];
                // Items before the removed index keep their position; items after it move down by
                // one.
                int arrayIndex = 0;
                for( int i = 0; i < listItems.Length; i++ )
                {
                    // Copy this element to the new list.
                    if( i != index )
                    {
                        tmpArray[arrayIndex] = listItems[i];
                        arrayIndex++;
                    }
                    // We found the value.
                    // Do not add the element to the list, and remove
                    // the element from the form.
                    else
                    {
                        // Do not draw untill everything is correcpty set
                        controlSelector.NodeContainer.SuspendLayout();

                        //Remove events
                        listItems[i].PaneClick -= new NavigationButtonClickEventHandler(controlSelector.navigationButton_Click);

                        // Remove node from visual control.
                        controlSelector.NodeContainer.Panel1.Controls.Remove(listItems[i].Button);
                        // The removed item's display control leaves Panel2 whether or not it was
                        // the one being shown; if it was, nothing is shown until a click.
                        controlSelector.NodeContainer.Panel2.Controls.Remove(listItems[i].DisplayControl);
                        if( controlSelector.CurrentControl == listItems[i].DisplayControl )
                        {
                            controlSelector.CurrentControl = null;
                        }
                        
                        // Continue drawing.
                        controlSelector.NodeContainer.ResumeLayout(false);
                        controlSelector.NodeContainer.PerformLayout();
                        controlSelector.ResetSplitterdistance();
                    }
                }
                listItems = tmpArray;
            }
            else
            {
                // As in Remove, an empty collection throws.
                throw new Exception("List is empty.");
            }
        }

        #endregion Public Methods 

        #region Public Properties (1) 

        /// <summary>
        /// Gets/Sets the NavigationPaneItem object at the specified index.
        /// </summary>
        public virtual NavigationPaneItem this[int index]
        {
            get
            {
                // The index goes straight to the array, so an index outside 0..Count-1, or any
                // read while the array is null, throws.
                return listItems[index];
            }
            set
            {
                // The old item leaves the pane as in RemoveAt, and the new one takes its place,
                // button and click handler included, as in Insert.
                RemoveAt(index);
                Insert(index, value);
            }
        }

        #endregion Public Properties 

        #region IList Members (4) 

        /// <summary>
        /// Copies the content of the list to the specified array, from the 
        /// specified array index.
        /// </summary>
        /// <param name="array">Array to copy to.</param>
        /// <param name="index">Index in Array to copy to.</param>
        public void CopyTo(Array array, int index)
        {
            // Every item is copied, the first to array[index] and the rest after it.
            if(listItems != null)
            {
                // The index must lie within the target array; an empty collection copies nothing.
                if(index < 0 || index > array.Length )
                {
                    throw new ArgumentOutOfRangeException("The index is out of range.");
                }

                // The target needs index + Count slots; for example, with 5 items and index 2 it
                // must hold at least 7.
                if( array.Length - index < Count )
                {
                    throw new ArgumentException("Array cannot hold all values.");
                }
                for(int i = 0; i < listItems.Length; i++)
                {
                    array.SetValue(listItems[i], index + i) ;
                }
            }
            else
            {
                // Thrown when nothing has ever been added, whereas an emptied collection reaches
                // the index check above instead.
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
                // Null and empty both count as zero items.
                if(listItems == null)
                    return 0;
                return listItems.Length;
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
        /// No control is used as synchronization root.
        /// </summary>
        public Control SyncRoot
        {
            get
            {
                // This public SyncRoot returns null; the ICollection.SyncRoot implementation below
                // returns the collection itself.
                return null;
            }
        }

        #endregion IList Members

        #region IEnumerable Members (8) 

        /// <summary>
        /// Returns an enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Each call returns a new enumerator over this collection.
            return new NavigationPaneEnumerator(this);
        }

        /// <summary>
        /// Adds a NavigationPaneItem object to the collection.
        /// </summary>
        /// <param name="value">NavigationPaneItem object to add.</param>
        /// <returns>Returns the index of the added item.</returns>
        int IList.Add(object value)
        {
            // Anything that is not a NavigationPaneItem, null included, is ignored and 0 is
            // returned. An added item is the last, so its index is the new count less one.
            if( value != null && value is NavigationPaneItem )
            {
                return Add( (NavigationPaneItem)value ) - 1;
            }
            return 0;
        }

        /// <summary>
        /// Checks if the specified value is part of the collection.
        /// </summary>
        /// <param name="value">An object to look for in the collection.</param>
        /// <returns>Returns true of the object exits in the collection.</returns>
        bool IList.Contains(object value)
        {
            // The null and type checks come first so the cast is reached only for a
            // NavigationPaneItem.
            return (value != null && value is NavigationPaneItem && Contains((NavigationPaneItem)value) );
        }

        /// <summary>
        /// Returns the index in the group of the specified NavigationPaneItem object.
        /// </summary>
        /// <param name="value">Value to find.</param>
        /// <returns>Returns the index of the node in the collection or -1 if it is not found.</returns>
        int IList.IndexOf(object value)
        {
            if( value != null && value is NavigationPaneItem )
            {
                return IndexOf((NavigationPaneItem)value);
            }
            // Null and values of other types are reported as not found.
            return -1;
        }

        /// <summary>
        /// Inserts the specified value at the chosen index.
        /// </summary>
        /// <param name="index">Index in the list where the value is going to be inserted.</param>
        /// <param name="value">New content.</param>
        void IList.Insert(int index, object value)
        {
            // A wrong-typed or null value is ignored here, so the throw in Insert is never reached
            // through this path.
            if( value != null && value is NavigationPaneItem )
            {
                Insert( index, (NavigationPaneItem)value );
            }
        }

        /// <summary>
        /// Removes the specified value.
        /// </summary>
        /// <param name="value">NavigationPaneItem object to remove.</param>
        void IList.Remove(object value)
        {
            // A wrong-typed or null value is ignored instead of reaching the empty-list check in
            // Remove.
            if( value != null && value is NavigationPaneItem )
            {
                Remove((NavigationPaneItem)value);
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
                if( value != null && value is NavigationPaneItem )
                {
                    this[index] = (NavigationPaneItem)value;
                }
            }
        }

        /// <summary>
        /// Returns the collection itself.
        /// </summary>
        object ICollection.SyncRoot
        {
            // Callers locking through ICollection use the collection itself.
            get{ return this; }
        }

        #endregion IEnumerable Members
    }
}
