/*
 * Holds a name-keyed set of Property objects that belong to one owner object, and every read and
 * write takes a lock on the internal dictionary. Only code in the same assembly can create the
 * collection and add, remove or clear entries, while outside callers can look up, test and
 * enumerate. A property whose value is itself a PropertyCollection can be reached in one step
 * through the two-name indexer. Enumeration hands out a copy taken under the lock, so later
 * changes don't reach an enumeration in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Framework
{
    /// <summary>
    /// プロパティのコレクションを表すクラス
    /// </summary>
    public sealed class PropertyCollection : IEnumerable<Property>
    {
        /// <summary>
        /// Passed to each Property built by the PropertyInfo overloads of Add.
        /// </summary>
        readonly object _owner;
        /// <summary>
        /// Keyed by Property.Name, and also the lock object for every member.
        /// </summary>
        readonly Dictionary<string, Property> _props;

        internal PropertyCollection(object owner)
        {
            _owner = owner;
            _props = new Dictionary<string, Property>();
        }

        /// <summary>
        /// プロパティ値が関連付けられているオブジェクト
        /// </summary>
        public object Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// プロパティの数
        /// </summary>
        public int Count
        {
            get { lock (_props) return _props.Count; }
        }

        /// <summary>
        /// 指定したプロパティを返す
        /// </summary>
        /// <param name="name">プロパティ名</param>
        /// <returns>指定したプロパティ</returns>
        public Property this[string name]
        {
            // Returns null instead of throwing when the name is absent, since TryGetValue leaves p
            // at its default.
            get { lock (_props) { Property p; _props.TryGetValue(name, out p); return p; } }
        }

        /// <summary>
        /// 指定したサブプロパティを返す
        /// </summary>
        /// <param name="name">プロパティ名</param>
        /// <param name="subName">サブプロパティ名</param>
        /// <returns>指定したプロパティ</returns>
        /// <remarks>
        /// プロパティが存在しない　もしくはコレクション型のプロパティではない場合は null を返す
        /// </remarks>
        public Property this[string name, string subName]
        {
            get
            {
                lock (_props)
                {
                    Property p = null;
                    // p ends as null in three cases: the name is absent, its value is not a
                    // PropertyCollection, or subName is absent from the inner collection; for
                    // example, this["A", "B"] where A holds a plain string gives null.
                    if (_props.TryGetValue(name, out p))
                    {
                        PropertyCollection sub = p.Value as PropertyCollection;
                        if (sub != null) sub._props.TryGetValue(subName, out p); else p = null;
                    }
                    return p;
                }
            }
        }

        internal void Add(Property prop)
        {
            // Dictionary.Add throws if a property with the same name is already present, so
            // duplicates are rejected rather than replaced.
            lock (_props) _props.Add(prop.Name, prop);
        }

        internal void Add(PropertyInfo propInfo)
        {
            // Taking the lock again inside Add(Property) works because a C# lock is reentrant on
            // the same thread.
            lock (_props) Add(new Property(_owner, propInfo));
        }

        internal void Add(PropertyInfo propInfo, string name)
        {
            lock (_props) Add(new Property(_owner, propInfo, name));
        }

        internal void Clear()
        {
            lock (_props) _props.Clear();
        }

        /// <summary>
        /// 指定したプロパティが含まれるかどうかを判定する
        /// </summary>
        /// <param name="name">プロパティ名</param>
        /// <returns>含まれている場合 true; 含まれていない場合 false</returns>
        public bool Contains(string name)
        {
            lock (_props) return _props.ContainsKey(name);
        }

        internal bool Remove(string name)
        {
            lock (_props) return _props.Remove(name);
        }

        /// <summary>
        /// プロパティを取得する試みを行う
        /// </summary>
        /// <param name="name">プロパティ名</param>
        /// <param name="prop">成功した場合はプロパティを含む、失敗した場合は null を含む</param>
        /// <returns>読み取りが成功した場合は true; それ以外の場合は false</returns>
        public bool TryGet(string name, out Property prop)
        {
            lock (_props) return _props.TryGetValue(name, out prop);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            lock (_props) return ((IEnumerable<Property>)this).GetEnumerator();
        }

        IEnumerator<Property> IEnumerable<Property>.GetEnumerator()
        {
            lock (_props)
            {
                // Copies the values while the lock is held, so the returned enumerator walks a
                // snapshot.
                var list = new List<Property>(_props.Count);
                foreach (var p in _props)
                    list.Add(p.Value);

                return list.GetEnumerator();
            }
        }
    }
}
