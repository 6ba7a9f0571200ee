/*
 * Stores DriverCommand objects under string keys only, so each int overload turns its key into
 * decimal text before the lookup, add or remove. The typed members go through the DictionaryBase
 * Dictionary property, which runs OnValidate and then OnInsert, OnSet or OnRemove before the inner
 * hashtable changes. A wrong key or value type therefore throws ArgumentException and nothing is
 * stored.
 */
using System;
using System.Collections;

namespace Quasario.Common.Driver.Collections
{
    public class DriverCommandList : DictionaryBase
    {
        public DriverCommand this[String key]
        {
            // Returns null when the key is absent, because the inner hashtable gives null for
            // missing keys.
            get { return (DriverCommand)Dictionary[key]; }
            set { Dictionary[key] = value; }
        }
        public DriverCommand this[int key]
        {
            // The int form is only text, so this[7] reads the same entry as this["7"].
            get { return this[key.ToString()]; }
            set { Dictionary[key.ToString()] = value; }
        }

        public ICollection Keys
        {
            get
            {
                return (Dictionary.Keys);
            }
        }

        public ICollection Values
        {
            get
            {
                return (Dictionary.Values);
            }
        }

        public void Add(String key, DriverCommand value)
        {
            Dictionary.Add(key, value);
        }

        public void Add(int key, DriverCommand value)
        {
            Dictionary.Add(key.ToString(), value);
        }

        public void Add(DriverCommand value)
        {
            // An ID of -1 keys the command by its Name, and any other ID keys it by its text, so
            // ID 7 is stored under "7". Names and ID text share one key space, and a repeated key
            // makes the hashtable throw ArgumentException.
            if (value.ID==-1)  
                Dictionary.Add(value.Name, value);
            else
                Dictionary.Add(value.ID.ToString(), value);
        }

        public bool Contains(String key)
        {
            return (Dictionary.Contains(key));
        }

        public bool Contains(int key)
        {
            return (Dictionary.Contains(key.ToString()));
        }

        public void Remove(String key)
        {
            // Does nothing when the key is absent, because DictionaryBase runs the hooks and
            // removes only keys it holds.
            Dictionary.Remove(key);
        }

        public void Remove(int key)
        {
            Dictionary.Remove(key.ToString());
        }
        protected override void OnInsert(Object key, Object value)
        {
            if (key.GetType() != typeof(string))
                throw new ArgumentException("key must be of type string/int.", "key");

            if (value.GetType() != Type.GetType("Quasario.Common.Driver.DriverCommand"))
                throw new ArgumentException("value must be of type DriverCommand.", "value");
        }

        protected override void OnRemove(Object key, Object value)
        {
            if (key.GetType() != typeof(string))
                throw new ArgumentException("key must be of type string/int.", "key");
        }

        protected override void OnSet(Object key, Object oldValue, Object newValue)
        {
            if (key.GetType() != typeof(string))
                throw new ArgumentException("key must be of type string/int.", "key");

            if (newValue.GetType() != Type.GetType("Quasario.Common.Driver.DriverCommand"))
                throw new ArgumentException("newValue must be of type DriverCommand.", "newValue");
        }

        protected override void OnValidate(Object key, Object value)
        {

            // Runs before every insert, set and remove, so the later hooks repeat its checks. A
            // null key or value fails here with NullReferenceException from GetType, and a
            // subclass of DriverCommand is refused because the types must match exactly.
            if (key.GetType() != typeof(string))
                throw new ArgumentException("key must be of type string/int.", "key");

            if (value.GetType() != Type.GetType("Quasario.Common.Driver.DriverCommand"))
                throw new ArgumentException("value must be of type DriverCommand.", "value");
        }
    }
}
