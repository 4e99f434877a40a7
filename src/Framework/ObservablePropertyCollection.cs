/*
 * Wraps a Collection<T> so that every insert, replace, remove or clear raises PropertyChanged on
 * behalf of an owning object, naming one fixed property rather than an index or item. The owner
 * and property name are set at construction, and the owner, or the collection itself when the
 * owner is null, becomes the event sender. Subscribers attach through either the
 * INotifyPropertyChanged event or the protected PropertyChanged event, and both store into one
 * shared delegate field. Subclasses can switch notifications off through IsNotifyPropertyChanged.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Framework
{
	public class ObservablePropertyCollection<T>
		: Collection<T>, INotifyPropertyChanged
	{
		private object _propOwner;
		private string _propName;
		private bool _notifyPropertyChanged = true;

		public ObservablePropertyCollection(object propOwner, string propName)
		{
			this._propOwner = propOwner;
			this._propName = propName;
		}

		/// <summary>
		/// Collection&lt;T&gt; wraps the given list rather than copying it, so changes made
		/// directly to that list raise no notification.
		/// </summary>
		public ObservablePropertyCollection(object propOwner, string propName, List<T> list)
			: base(list)
		{
			this._propOwner = propOwner;
			this._propName = propName;
		}

		public ObservablePropertyCollection(object propOwner, string propName, IEnumerable<T> collection)
		{
			this._propOwner = propOwner;
			this._propName = propName;

			// Each item goes through Add and so through InsertItem, but no handler can be
			// subscribed yet, so these calls notify no one.
			foreach (T item in collection)
			{
				this.Add(item);
			}
		}

		/// <summary>
		/// Explicit implementation that shares the _PropertyChanged field with the protected
		/// PropertyChanged event below.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add
			{
				_PropertyChanged += value;
			}
			remove
			{
				_PropertyChanged -= value;
			}
		}

		public object PropertyOwner
		{
			get
			{
				return this._propOwner;
			}
		}

		public string PropertyName
		{
			get
			{
				return this._propName;
			}
		}

		public bool IsNotifyPropertyChanged
		{
			get
			{
				return this._notifyPropertyChanged;
			}
			protected set
			{
				this._notifyPropertyChanged = value;
			}
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			if (this._notifyPropertyChanged) this.OnPropertyChanged();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (this._notifyPropertyChanged) this.OnPropertyChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			if (this._notifyPropertyChanged) this.OnPropertyChanged();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			if (this._notifyPropertyChanged) this.OnPropertyChanged();
		}

		protected virtual void OnPropertyChanged()
		{
			if (this._notifyPropertyChanged)
			{
				if (_PropertyChanged != null)
				{
					// A throwing handler is ignored, and the handlers after it are still called.
					foreach (PropertyChangedEventHandler handler in _PropertyChanged.GetInvocationList())
					{
						try
						{
							// Every change reports the same property name, so listeners learn only
							// that the collection changed, not which item or index.
							handler(_propOwner ?? this, new PropertyChangedEventArgs(_propName));
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		#region Shadow class INotifyPropertyChanged：Evente

		// PropertyChanging event
		protected virtual event PropertyChangingEventHandler PropertyChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_PropertyChanging += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_PropertyChanging -= value;
			}
		}

		// PropertyChanged event
		protected virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_PropertyChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_PropertyChanged -= value;
			}
		}
		#endregion Shadow

		#region Intermediate event

		private PropertyChangingEventHandler _PropertyChanging;
		private PropertyChangedEventHandler _PropertyChanged;
		#endregion Intermediate
	}
}
