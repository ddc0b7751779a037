using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Lornevel
{
    /// <summary>
    /// A JSON array: values in order. Parse reads JSON text and ToString writes it.
    /// </summary>
    public class JSONArray : IEnumerable<JSONValue>
    {
        private readonly List<JSONValue> values = new List<JSONValue>();

        public JSONArray()
        {
        }

        /// <summary>
        /// A deep copy of another array.
        /// </summary>
        public JSONArray(JSONArray array)
        {
            if (array == null)
            {
                return;
            }
            foreach (JSONValue value in array.values)
            {
                values.Add(value != null ? new JSONValue(value) : null);
            }
        }

        public int Length
        {
            get { return values.Count; }
        }

        public JSONValue this[int index]
        {
            get { return values[index]; }
            set { values[index] = value; }
        }

        public void Add(JSONValue value)
        {
            values.Add(value);
        }

        public void Insert(int index, JSONValue value)
        {
            values.Insert(index, value);
        }

        /// <summary>
        /// Removes the value at the index; later values move down one place.
        /// </summary>
        public void Remove(int index)
        {
            values.RemoveAt(index);
        }

        public void Clear()
        {
            values.Clear();
        }

        /// <summary>
        /// The array in the JSON text, or null (with an error logged) when the text is not one JSON
        /// array.
        /// </summary>
        public static JSONArray Parse(string jsonString)
        {
            JSONValue value = JSONObject.Parser.ParseText(jsonString);
            if (value == null)
            {
                return null;
            }
            if (value.Type != JSONValueType.Array)
            {
                Debug.LogError("JSONArray.Parse: the text is not a JSON array");
                return null;
            }
            return value.Array;
        }

        public override string ToString()
        {
            var json = new StringBuilder();
            WriteTo(json);
            return json.ToString();
        }

        internal void WriteTo(StringBuilder json)
        {
            json.Append('[');
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0)
                {
                    json.Append(',');
                }
                if (values[i] == null)
                {
                    json.Append("null");
                }
                else
                {
                    values[i].WriteTo(json);
                }
            }
            json.Append(']');
        }

        public IEnumerator<JSONValue> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
