/*
 * Stores DriverConditional objects under string keys, turning int keys into their decimal text,
 * and tracks whether every conditional added has a non-negative SortOrder. Each typed indexer
 * setter and Add overload first checks SortOrder and clears a shared flag when it is negative, and
 * SortList reports that flag. The type checks in the DictionaryBase hooks run after the SortOrder
 * check and before the inner hashtable changes.
 */
using System;
using System.Collections;

namespace Quasario.Common.Driver.Collections
{
    public class DriverConditionalList : DictionaryBase
    {
        public DriverConditional this[String key]
        {
            get { return (DriverConditional)Dictionary[key]; }
            set
            {
                // The flag is cleared before the store runs, so it stays cleared even when the
                // store then throws. A null value fails here with NullReferenceException.
                if (value.SortOrder < 0)
                {
                    sortList = false;
                }
                Dictionary[key] = value;
            }
        }

        public DriverConditional this[int key]
        {
            get { return (DriverConditional)Dictionary[key.ToString()]; }
            set
            {
                if (value.SortOrder < 0)
                {
                    sortList = false;
                }
                Dictionary[key.ToString()] = value;
            }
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

        public void Add(String key, DriverConditional value)
        {
            if (value.SortOrder < 0)
            {
                sortList = false;
            }
            Dictionary.Add(key, value);
        }
        

        

      

        public void Add(DriverConditional value)
        {
            if (value.SortOrder < 0)
            {
                sortList = false;
            }
            // An ID of -1 keys the entry by its Name, and any other ID keys it by its text, so ID
            // 12 is stored under "12". A Name equal to another entry's ID text collides, and the
            // hashtable throws ArgumentException.
            if (value.ID==-1)
                Dictionary.Add(value.Name, value);
            else
                Dictionary.Add(value.ID.ToString(), value);
        }

        public bool Contains(String key)
        {
            return (Dictionary.Contains(key));
        }

        public void Remove(String key)
        {
            // Does nothing when the key is absent.
            Dictionary.Remove(key);
        }
        /// <summary>
        /// Starts true and only ever goes false. Removing or replacing the conditional that had a
        /// negative SortOrder does not set it back, and entries added through the IDictionary
        /// interface are never checked.
        /// </summary>
        private bool sortList=true;

        public void Add(int key, DriverConditional value)
        {
            if (value.SortOrder < 0)
            {
                sortList = false;
            }
            Dictionary.Add(key.ToString(), value);
        }

        public bool Contains(int key)
        {
            return (Dictionary.Contains(key.ToString()));
        }

        public void Remove(int key)
        {
            Dictionary.Remove(key.ToString());
        }
        /// <summary>
        /// True means no conditional with a negative SortOrder has gone in through this class's
        /// indexers or Add methods.
        /// </summary>
        public bool SortList()
        {
            return (sortList);
        }
        protected override void OnInsert(Object key, Object value)
        {
            if (key.GetType() != typeof(String))
                throw new ArgumentException("key must be of type string/int.", "key");

            if (value.GetType() != Type.GetType("Quasario.Common.Driver.DriverConditional"))
                throw new ArgumentException("value must be of type DriverConditional.", "value");
        }

        protected override void OnRemove(Object key, Object value)
        {
            if (key.GetType() != typeof(String))
                throw new ArgumentException("key must be of type string/int.", "key");
         }

        protected override void OnSet(Object key, Object oldValue, Object newValue)
        {
            if (key.GetType() != typeof(String))
                throw new ArgumentException("key must be of type string/int.", "key");

            if (newValue.GetType() != Type.GetType("Quasario.Common.Driver.DriverConditional"))
                throw new ArgumentException("newValue must be of type DriverConditional.", "newValue");
        }

        protected override void OnValidate(Object key, Object value)
        {

            if (key.GetType() != typeof(String))
                throw new ArgumentException("key must be of type string/int.", "key");

            // This hook runs first for every add, set and remove. The type match is exact, so a
            // subclass of DriverConditional is refused.
            if (value.GetType() != Type.GetType("Quasario.Common.Driver.DriverConditional"))
                throw new ArgumentException("value must be of type DriverConditional.", "value");
        }
    }
}
