/*
 * Presents a combo box's item list as a typed collection of ComboBoxItem entries, forwarding every
 * read and write to ItemsBase, which must be assigned before use, instead of to the base class's
 * own list. Add, Insert and Remove then invoke UpdateItems with this collection as sender, so that
 * handler must be set before they are called. Clear and the indexer setter change ItemsBase
 * without invoking it.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public class ComboCollection<TComboBoxItem> : CollectionBase, IEnumerable
    {
        public EventHandler UpdateItems;

        public ComboBox.ObjectCollection ItemsBase { get; set; }

        /// <summary>
        /// Hides CollectionBase.Count so the count comes from ItemsBase.
        /// </summary>
        public new int Count
        {
            get { return this.ItemsBase.Count; }
        }

        public new IEnumerator GetEnumerator()
        {
            return this.ItemsBase.GetEnumerator();
        }

        /// <summary>
        /// CollectionBase.Clear calls this hook, so clearing also empties ItemsBase.
        /// </summary>
        protected override void OnClear()
        {
            this.ItemsBase.Clear();
        }

        public ComboBoxItem this[int index]
        {
            get { return (ComboBoxItem)this.ItemsBase[index]; }
            set { this.ItemsBase[index] = value; }
        }

        public int Add(ComboBoxItem value)
        {
            var num = this.ItemsBase.Add((object)value);
            this.UpdateItems(this, null);

            return num;
        }

        public int IndexOf(ComboBoxItem value)
        {
            return this.ItemsBase.IndexOf((object)value);
        }

        public void Insert(int index, ComboBoxItem value)
        {
            this.ItemsBase.Insert(index, (object)value);
            this.UpdateItems(this, null);
        }

        public void Remove(ComboBoxItem value)
        {
            this.ItemsBase.Remove((object)value);
            this.UpdateItems(this, null);
        }

        public bool Contains(ComboBoxItem value)
        {
            return this.ItemsBase.Contains((object)value);
        }
    }
}
