using System;
using System.Collections;
using System.ComponentModel;

namespace MibeNo.Foundation
{
	/// <summary>
	/// A list that data grids bind to: it raises ListChanged when items come and go, and shows the
	/// properties of its ElementType even while it is empty.
	/// </summary>
	public abstract class BindingCollectionBase : CollectionBase, IBindingList, ITypedList
	{
		protected abstract Type ElementType { get; }

		public event ListChangedEventHandler ListChanged;

		protected virtual void OnListChanged(ListChangedType type, int index)
		{
			if (ListChanged != null)
			{
				ListChanged(this, new ListChangedEventArgs(type, index));
			}
		}

		// Additions and removals reset the bound grids: Mono's DataGrid fails on ItemAdded while
		// it shows no row of the list.
		protected override void OnInsertComplete(int index, object value)
		{
			OnListChanged(ListChangedType.Reset, -1);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnListChanged(ListChangedType.Reset, -1);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnListChanged(ListChangedType.ItemChanged, index);
		}

		protected override void OnClearComplete()
		{
			OnListChanged(ListChangedType.Reset, -1);
		}

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(ElementType);
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			return GetType().Name;
		}

		bool IBindingList.AllowNew { get { return false; } }
		bool IBindingList.AllowEdit { get { return true; } }
		bool IBindingList.AllowRemove { get { return true; } }
		bool IBindingList.SupportsChangeNotification { get { return true; } }
		bool IBindingList.SupportsSearching { get { return false; } }
		bool IBindingList.SupportsSorting { get { return false; } }
		bool IBindingList.IsSorted { get { return false; } }
		PropertyDescriptor IBindingList.SortProperty { get { return null; } }
		ListSortDirection IBindingList.SortDirection { get { return ListSortDirection.Ascending; } }
		object IBindingList.AddNew() { throw new NotSupportedException(); }
		void IBindingList.AddIndex(PropertyDescriptor property) { }
		void IBindingList.RemoveIndex(PropertyDescriptor property) { }
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
		void IBindingList.RemoveSort() { }
		int IBindingList.Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
	}

	/// <summary>
	/// The commands of a script, in the order they run.
	/// </summary>
	public class CommandCollection : BindingCollectionBase
	{
		protected override Type ElementType
		{
			get { return typeof(Command); }
		}

		public Command this[int index]
		{
			get { return (Command) List[index]; }
		}

		public void Add(Command value)
		{
			List.Add(value);
		}

		public object SyncRoot
		{
			get { return List.SyncRoot; }
		}
	}
}
