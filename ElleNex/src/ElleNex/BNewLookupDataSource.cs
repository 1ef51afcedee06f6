using System;
using System.Collections;
using System.ComponentModel;
using App.Singletons;

namespace ElleNex
{
    /// <summary>
    /// The rows of a lookup's list followed by one extra entry for a value typed in by the user;
    /// the extra entry's id and text are read through the lookup's value and display members.
    /// </summary>
    internal class BNewLookupDataSource : IList, ITypedList
    {
        private readonly ITypedList _source;
        private readonly LookupEntry _entry;
        private readonly string _valueMember;
        private readonly string _displayMember;

        public BNewLookupDataSource(ITypedList source, LookupEntry entry, string valueMember, string displayMember)
        {
            _source = source;
            _entry = entry;
            _valueMember = valueMember;
            _displayMember = displayMember;
        }

        public LookupEntry NewValueEntry
        {
            get { return _entry; }
        }

        private IList SourceList
        {
            get
            {
                IList list = _source as IList;
                if (list == null && _source is IListSource)
                    list = ((IListSource)_source).GetList();
                return list ?? new object[0];
            }
        }

        public int Count
        {
            get { return SourceList.Count + 1; }
        }

        public object this[int index]
        {
            get { return index == SourceList.Count ? (object)_entry : SourceList[index]; }
            set { throw new NotSupportedException(); }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return _source.GetItemProperties(listAccessors);
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return _source.GetListName(listAccessors);
        }

        public int IndexOf(object value)
        {
            return value == (object)_entry ? SourceList.Count : SourceList.IndexOf(value);
        }

        public bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        public IEnumerator GetEnumerator()
        {
            foreach (object item in SourceList)
                yield return item;
            yield return _entry;
        }

        public void CopyTo(Array array, int index)
        {
            foreach (object item in this)
                array.SetValue(item, index++);
        }

        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
        public int Add(object value) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public void Insert(int index, object value) { throw new NotSupportedException(); }
        public void Remove(object value) { throw new NotSupportedException(); }
        public void RemoveAt(int index) { throw new NotSupportedException(); }
    }
}
