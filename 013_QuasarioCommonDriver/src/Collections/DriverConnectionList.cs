/*
 * Holds DriverConnection objects keyed by their integer ID, which is stored as a boxed int rather
 * than as text. Every change passes through the DictionaryBase hooks. Those hooks require an int
 * key and a value whose runtime type is exactly DriverConnection before the inner hashtable is
 * touched.
 */
using System;
using System.Collections;

namespace Quasario.Common.Driver.Collections
{
    public class DriverConnectionList : DictionaryBase
    {


        public DriverConnection this[int key]
        {
            // Returns null for an ID that is not present.
            get { return (DriverConnection)Dictionary[key]; }
            set { Dictionary[key] = value; }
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

        public void Add(int key, DriverConnection value)
        {
            Dictionary.Add(key, value);
        }

        public void Add(DriverConnection value)
        {
            // Keys each connection by its own ID, so two connections with the same ID make the
            // hashtable throw ArgumentException.
            Dictionary.Add(value.ID, value);
        }

        public bool Contains(int key)
        {
            return (Dictionary.Contains(key));
        }

        public void Remove(int key)
        {
            // Removing an absent ID does nothing.
            Dictionary.Remove(key);
        }
        protected override void OnInsert(Object key, Object value)
        {
            if (key.GetType() != typeof(int))
                throw new ArgumentException("key must be of type int.", "key");

            // Resolves the type by name at run time, unlike the text comparison used in OnSet and
            // OnValidate; both checks demand the exact class.
            if (value.GetType() != Type.GetType("Quasario.Common.Driver.DriverConnection"))
                throw new ArgumentException("value must be of type DriverConnection.", "value");
        }

        protected override void OnRemove(Object key, Object value)
        {
            if (key.GetType() != typeof(int))
                throw new ArgumentException("key must be of type string.", "key");
        }

        protected override void OnSet(Object key, Object oldValue, Object newValue)
        {
            if (key.GetType() != typeof(int))
                throw new ArgumentException("key must be of type int.", "key");

            // Compares the full type name as text: a subclass fails, and DriverConnection must
            // stay in namespace Quasario.Common.Driver for this to pass.
            if (newValue.GetType().ToString() != "Quasario.Common.Driver.DriverConnection")
                throw new ArgumentException("newValue must be of type DriverConnection.", "newValue");
        }

        protected override void OnValidate(Object key, Object value)
        {

            // Runs first for each add, set and remove. The key must be exactly an int, so a long
            // or a string key is refused here.
            if (key.GetType() != typeof(int))
                throw new ArgumentException("key must be of type int.", "key");

            if (value.GetType().ToString() != "Quasario.Common.Driver.DriverConnection")
                throw new ArgumentException("value must be of type DriverConnection.", "value");
        }

    }
}
