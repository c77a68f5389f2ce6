// Stand-in for BrightIdeasSoftware.ObjectListView (ObjectListView library): a ListView
// that shows model objects. Each row is an OLVListItem holding its object; the text of each column is the
// object's member named by the column's AspectName; check boxes are read back as CheckedObjects and, when
// CheckedAspectName names a bool member of the object, kept in step with it. Only the members the program uses;
// the properties that only change the looks are kept and have no effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            None,
            InlineMenu,
            Submenu,
            ModelDialog
        }

        public ObjectListView()
        {
            AllColumns = new List<OLVColumn>();
        }

        /// <summary>Every column the list knows, shown or not.</summary>
        public List<OLVColumn> AllColumns { get; private set; }

        public bool CellEditUseWholeCell { get; set; }

        public bool HeaderUsesThemes { get; set; }

        public bool HeaderWordWrap { get; set; }

        public bool IncludeColumnHeadersInCopy { get; set; }

        public bool ShowImagesOnSubItems { get; set; }

        public bool UseSubItemCheckBoxes { get; set; }

        public Color HighlightBackgroundColor { get; set; }

        public Color HighlightForegroundColor { get; set; }

        public int RowHeight { get; set; }

        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

        /// <summary>Rows are always ordinary items here, so the virtual mode is only remembered.</summary>
        public new bool VirtualMode { get; set; }

        /// <summary>Name of a bool member of the row objects that holds the check state of their rows.</summary>
        public string CheckedAspectName { get; set; }

        /// <summary>The row objects, in row order.</summary>
        public IEnumerable Objects
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (ListViewItem item in Items)
                {
                    if (item is OLVListItem olvItem)
                    {
                        list.Add(olvItem.RowObject);
                    }
                }
                return list;
            }
        }

        /// <summary>The row objects of the checked rows.</summary>
        public IList CheckedObjects
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (ListViewItem item in Items)
                {
                    if (item.Checked && item is OLVListItem olvItem)
                    {
                        list.Add(olvItem.RowObject);
                    }
                }
                return list;
            }
        }

        /// <summary>The first selected row, or null; setting it makes it the only selected row.</summary>
        public OLVListItem SelectedItem
        {
            get
            {
                return SelectedItems.Count > 0 ? SelectedItems[0] as OLVListItem : null;
            }
            set
            {
                SelectedItems.Clear();
                if (value != null && value.ListView == this)
                {
                    value.Selected = true;
                    value.Focused = true;
                }
            }
        }

        /// <summary>The position of the first selected row, or -1; setting it selects only that row.</summary>
        public int SelectedIndex
        {
            get
            {
                return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;
            }
            set
            {
                SelectedItem = value >= 0 && value < Items.Count ? Items[value] as OLVListItem : null;
            }
        }

        /// <summary>The row object of the first selected row, or null.</summary>
        public object SelectedObject
        {
            get
            {
                OLVListItem item = SelectedItem;
                return item == null ? null : item.RowObject;
            }
        }

        public void AddObject(object modelObject)
        {
            Items.Add(MakeItem(modelObject));
        }

        public void AddObjects(ICollection modelObjects)
        {
            if (modelObjects == null)
            {
                return;
            }
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (object modelObject in modelObjects)
            {
                items.Add(MakeItem(modelObject));
            }
            BeginUpdate();
            Items.AddRange(items.ToArray());
            EndUpdate();
        }

        public void ClearObjects()
        {
            Items.Clear();
        }

        /// <summary>Shows the current values of the object again in its row.</summary>
        public void RefreshObject(object modelObject)
        {
            OLVListItem item = FindItem(modelObject);
            if (item != null)
            {
                FillItem(item);
            }
        }

        public void UncheckObjects(IEnumerable modelObjects)
        {
            foreach (object modelObject in modelObjects)
            {
                OLVListItem item = FindItem(modelObject);
                if (item != null)
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>The items of the collection as a list (a new list when alwaysCreate is set or it is no ArrayList).</summary>
        public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
        {
            if (collection == null)
            {
                return new ArrayList();
            }
            if (!alwaysCreate && collection is ArrayList array)
            {
                return array;
            }
            ArrayList list = new ArrayList();
            foreach (object item in collection)
            {
                list.Add(item);
            }
            return list;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            if (e.Item is OLVListItem item)
            {
                SetAspect(item.RowObject, CheckedAspectName, e.Item.Checked);
            }
            base.OnItemChecked(e);
        }

        /// <summary>The value of the property or field called name on the object, or null.</summary>
        internal static object GetAspect(object modelObject, string name)
        {
            if (modelObject == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            Type type = modelObject.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
            {
                return property.GetValue(modelObject, null);
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : field.GetValue(modelObject);
        }

        static void SetAspect(object modelObject, string name, bool value)
        {
            if (modelObject == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            Type type = modelObject.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (property != null && property.CanWrite && property.PropertyType == typeof(bool))
            {
                property.SetValue(modelObject, value, null);
                return;
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null && field.FieldType == typeof(bool))
            {
                field.SetValue(modelObject, value);
            }
        }

        OLVListItem FindItem(object modelObject)
        {
            foreach (ListViewItem item in Items)
            {
                if (item is OLVListItem olvItem && Equals(olvItem.RowObject, modelObject))
                {
                    return olvItem;
                }
            }
            return null;
        }

        OLVListItem MakeItem(object modelObject)
        {
            OLVListItem item = new OLVListItem(modelObject);
            FillItem(item);
            if (GetAspect(modelObject, CheckedAspectName) is bool isChecked)
            {
                item.Checked = isChecked;
            }
            return item;
        }

        /// <summary>Sets the row's texts from the columns and the first column's image from its ImageGetter.</summary>
        void FillItem(OLVListItem item)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn column = Columns[i] as OLVColumn;
                string text = column == null ? string.Empty : column.GetStringValue(item.RowObject);
                if (i == 0)
                {
                    item.Text = text;
                }
                else if (i < item.SubItems.Count)
                {
                    item.SubItems[i].Text = text;
                }
                else
                {
                    item.SubItems.Add(text);
                }
            }
            OLVColumn first = Columns.Count > 0 ? Columns[0] as OLVColumn : null;
            if (first != null && first.ImageGetter != null)
            {
                object image = first.ImageGetter(item.RowObject);
                if (image is string key)
                {
                    item.ImageKey = key;
                }
                else if (image is int index)
                {
                    item.ImageIndex = index;
                }
            }
        }
    }
}
