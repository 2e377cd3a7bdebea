/*
 * Maps pairs of keys to values by nesting an inner dictionary under each outer key.
 */
using System.Collections.Generic;

//
// dictionary subclass with two keys
// use with caution!
//
// add([k1][k2], v)
// get(key1, key2)
//
public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
        /// <summary>
        /// Reading an unknown outer key adds an empty inner dictionary and returns it, so a lookup
        /// never throws but does grow the map; 'new' only hides the base indexer for this type.
        /// </summary>
        public new Dictionary<T2, T3> this[T1 key]
	{
                get
                {
                        if (!ContainsKey(key))
                        {
                                this.Add(key, new Dictionary<T2, T3>()); // If the key does not exists, initialize the hashtable
                        }
                        
                        Dictionary<T2, T3> toReturn;
                        
                        TryGetValue(key, out toReturn);
                        
                        return toReturn;
                }
        }

        public bool ContainsKey(T1 key1, T2 key2)
	{
                Dictionary<T2, T3> temp;
                
                TryGetValue(key1, out temp);
                
                // TryGetValue leaves temp null when key1 is absent, so a missing outer key gives
                // false.
                if (temp == null)
                {
                        return false;
                }
                else
                {
                        return temp.ContainsKey(key2);
                }
        }
}
