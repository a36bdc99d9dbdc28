/*
 * Keeps FormEx forms in insertion order, each paired with a string key held at the same index of a
 * parallel list. Only internal members add, insert or remove, and each changes both lists
 * together. The public setters replace a form in place and leave its key as it was.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Quavemex.Windows.Forms
{
	public sealed class FormExCollection : ICollection
	{
		#region Fields and Constructors

		/// <summary>
		/// Keys may repeat; a key lookup finds the first match.
		/// </summary>
		private ArrayList _keys = new ArrayList();
		private ArrayList _forms = new ArrayList();

		public FormExCollection()
		{
		}

		#endregion

		#region CRUD

		internal int Add(FormEx form, string key)
		{
			_keys.Add(key);
			_forms.Add(form);
			return _forms.Count - 1;
		}

		internal void Insert(int index, FormEx form, string key)
		{
			_keys.Insert(index, key);
			_forms.Insert(index, form);
		}

		internal void Remove(FormEx form)
		{
			// A form not in the collection gives IndexOf -1, so RemoveAt throws before either list
			// changes.
			_keys.RemoveAt(_forms.IndexOf(form));
			_forms.Remove(form);
		}

		internal void RemoveAt(int index)
		{
			_keys.RemoveAt(index);
			_forms.RemoveAt(index);
		}

		#endregion

		#region Properties

		public FormEx this[int index]
		{
			get { return (FormEx)this._forms[index]; }
			set { this._forms[index] = value; }
		}

		public FormEx this[string key]
		{
			// An unknown key likewise gives -1, and the ArrayList throws
			// ArgumentOutOfRangeException.
			get { return (FormEx)this._forms[this._keys.IndexOf(key)]; }
			set { this._forms[this._keys.IndexOf(key)] = value; }
		}

		public bool Contains(FormEx form)
		{
			return this._forms.Contains(form);
		}

		#endregion

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			this._forms.CopyTo(array, index);
		}

		public int Count
		{
			get { return this._forms.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return this._forms.GetEnumerator();
		}

		public int IndexOf(string key)
		{
			return this._keys.IndexOf(key);
		}

		public int IndexOf(FormEx form)
		{
			return this._forms.IndexOf(form);
		}

		public bool IsSynchronized
		{
			get { return this._forms.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return this._forms.SyncRoot; }
		}

		/// <summary>
		/// Keys and Values return the backing lists themselves, not copies.
		/// </summary>
		public ICollection Keys
		{
			get { return this._keys; }
		}

		public ICollection Values
		{
			get { return this._forms; }
		}

		#endregion
	}
}
