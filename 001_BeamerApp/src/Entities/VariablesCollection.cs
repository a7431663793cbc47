/*
 * Keeps string variables as Variable objects in an ObservableCollection and offers
 * dictionary-style lookup, add, remove and clone over it. Every lookup is a linear scan by key.
 * Keys are meant to be unique: the indexer uses SingleOrDefault, which throws when a key occurs
 * twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;

namespace BeamerApp.Entities
{
    public class VariablesCollection
    {

        public ObservableCollection<Variable> Variables { get; set; }

        public VariablesCollection()
        {
            Variables = new ObservableCollection<Variable>();
        }

        public string this[string key]
        {
            get
            {
                // A missing key reads as an empty string, indistinguishable from a stored empty
                // value.
                Variable? result = Variables.SingleOrDefault(b => b.Key == key);
                if (result != null)
                {
                    return result.Value;
                }
                return String.Empty;

            }
            set
            {
                Variable? result = Variables.SingleOrDefault(b => b.Key == key);
                // Setting a key that does not exist is ignored; new keys must go through Add.
                if (result != null)
                {
                    result.Value = value;
                }
                    

            }
        }

        public int Count()
        {
            return Variables.Count;
        }

        public bool IsReadOnly => false;

        public ICollection<string> Keys()
        {
            return Variables.Select(b => b.Key).ToList();
        }


        /// <summary>
        /// Unlike Add(string, string), this overload does not check for an existing key.
        /// </summary>
        public void Add(KeyValuePair<string, string> item)
        {
            Variables.Add(new Variable(item.Key, item.Value));
        }

        public void Add(string key, string value)
        {
            if (ContainsKey(key))
            {
                throw new ArgumentException("Variable already exists");
            }
            Variables.Add(new Variable(key, value));
        }

        public void Clear()
        {
            Variables.Clear();
        }

        public bool Contains(KeyValuePair<string, string> item)
        {
            return Variables.Where(b=>b.Key==item.Key && b.Value==item.Value).Count()>0;
        }

        public bool ContainsKey(string key)
        {
            return Variables.Where(b => b.Key == key).Count()>0;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return Variables.Select(b=>new KeyValuePair<string,string>(b.Key,b.Value)).GetEnumerator();
        }

        /// <summary>
        /// Each entry is re-added through the checking Add, so the copy holds new Variable objects
        /// and throws on a repeated key.
        /// </summary>
        internal VariablesCollection Clone()
        {
            VariablesCollection result = new VariablesCollection();
            foreach (var item in this.Variables)
            {
                result.Add(item.Key, item.Value);
            }
            return result;

        }

        public bool Remove(string key)
        {
            // Matches are copied into a list first because removing from the collection while
            // enumerating the lazy Where query would throw; every entry with the key is removed.
            List<Variable> variables = new List<Variable>(Variables.Where(b => b.Key == key));

            if(variables.Count > 0)
            {
                foreach (var variable in variables)
                {
                    Variables.Remove(variable);
                }
                return true;
            }
            return false;
        }
    }
}
