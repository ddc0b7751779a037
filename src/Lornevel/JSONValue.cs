/*
 * Holds one JSON value as a type tag plus one property per kind; the constructors and implicit
 * conversions set the tag, and the tag alone decides what WriteTo emits. Writing is recursive:
 * object and array values hand the same StringBuilder to JSONObject.WriteTo and JSONArray.WriteTo,
 * which call back into WriteTo for their entries. JSONObject also uses WriteString for its names,
 * so names and string values are escaped alike.
 */
using System.Globalization;
using System.Text;

namespace Lornevel
{
    /// <summary>
    /// One JSON value: a string, number, object, array, boolean or null. Only the property of the
    /// value's Type is meaningful; the others keep their defaults (Str is null for a number, for
    /// example). Strings, numbers, booleans, objects and arrays convert to a JSONValue implicitly.
    /// </summary>
    public class JSONValue
    {
        public JSONValue(JSONValueType type)
        {
            // The parser uses this for the literal null. With any other type the matching property
            // keeps its default, so the value writes as 0, false or null.
            Type = type;
        }

        public JSONValue(string str)
        {
            Type = JSONValueType.String;
            Str = str;
        }

        public JSONValue(double number)
        {
            Type = JSONValueType.Number;
            Number = number;
        }

        public JSONValue(bool boolean)
        {
            Type = JSONValueType.Boolean;
            Boolean = boolean;
        }

        public JSONValue(JSONObject obj)
        {
            Type = JSONValueType.Object;
            Obj = obj;
        }

        public JSONValue(JSONArray array)
        {
            Type = JSONValueType.Array;
            Array = array;
        }

        /// <summary>
        /// A deep copy: objects and arrays inside are copied too.
        /// </summary>
        public JSONValue(JSONValue value)
        {
            // The source must not be null, since its Type is read first; a Null value copies only
            // the tag.
            Type = value.Type;
            switch (Type)
            {
                case JSONValueType.String:
                    Str = value.Str;
                    break;
                case JSONValueType.Number:
                    Number = value.Number;
                    break;
                case JSONValueType.Boolean:
                    Boolean = value.Boolean;
                    break;
                case JSONValueType.Object:
                    // Nested objects and arrays get their own copies through their copy
                    // constructors, which copy each entry in turn, so the whole tree is
                    // duplicated.
                    Obj = value.Obj != null ? new JSONObject(value.Obj) : null;
                    break;
                case JSONValueType.Array:
                    Array = value.Array != null ? new JSONArray(value.Array) : null;
                    break;
            }
        }

        /// <summary>
        /// Only the constructors set Type, while the other properties can be set freely; setting
        /// Str on a number value leaves it a number, and WriteTo keeps writing Number.
        /// </summary>
        public JSONValueType Type { get; private set; }

        public string Str { get; set; }

        public double Number { get; set; }

        public bool Boolean { get; set; }

        public JSONObject Obj { get; set; }

        public JSONArray Array { get; set; }

        public static implicit operator JSONValue(string str)
        {
            return new JSONValue(str);
        }

        /// <summary>
        /// C# converts int to double implicitly, so obj["n"] = 3 stores the number 3.0, which
        /// WriteNumber writes as 3.
        /// </summary>
        public static implicit operator JSONValue(double number)
        {
            return new JSONValue(number);
        }

        public static implicit operator JSONValue(bool boolean)
        {
            return new JSONValue(boolean);
        }

        public static implicit operator JSONValue(JSONObject obj)
        {
            return new JSONValue(obj);
        }

        public static implicit operator JSONValue(JSONArray array)
        {
            return new JSONValue(array);
        }

        /// <summary>
        /// The value as JSON text (a string value in quotes).
        /// </summary>
        public override string ToString()
        {
            var json = new StringBuilder();
            WriteTo(json);
            return json.ToString();
        }

        internal void WriteTo(StringBuilder json)
        {
            switch (Type)
            {
                case JSONValueType.String:
                    WriteString(json, Str);
                    break;
                case JSONValueType.Number:
                    WriteNumber(json, Number);
                    break;
                case JSONValueType.Boolean:
                    json.Append(Boolean ? "true" : "false");
                    break;
                case JSONValueType.Object:
                    // An Object or Array tag with a null reference writes null, so such a value
                    // parses back with type Null.
                    if (Obj == null)
                    {
                        json.Append("null");
                    }
                    else
                    {
                        Obj.WriteTo(json);
                    }
                    break;
                case JSONValueType.Array:
                    if (Array == null)
                    {
                        json.Append("null");
                    }
                    else
                    {
                        Array.WriteTo(json);
                    }
                    break;
                // The Null type lands here.
                default:
                    json.Append("null");
                    break;
            }
        }

        /// <summary>
        /// The "R" format gives text that parses back to the same double: 0.1 is written as 0.1 and
        /// 1e21 as 1E+21. Both are valid JSON, and ReadNumber reads them back.
        /// </summary>
        private static void WriteNumber(StringBuilder json, double number)
        {
            // JSON has no NaN or infinity.
            if (double.IsNaN(number) || double.IsInfinity(number))
            {
                // GetNumber gives NaN for a missing name, so writing that value out gives null,
                // which parses back as a Null value, not as a number.
                json.Append("null");
                return;
            }
            // Always the invariant form: the game sets the thread culture to the player's language.
            json.Append(number.ToString("R", CultureInfo.InvariantCulture));
        }

        internal static void WriteString(StringBuilder json, string str)
        {
            // A null string writes the literal null instead of "", so a String value with no text
            // parses back as type Null.
            if (str == null)
            {
                json.Append("null");
                return;
            }
            json.Append('"');
            foreach (char c in str)
            {
                switch (c)
                {
                    case '"':
                        json.Append("\\\"");
                        break;
                    case '\\':
                        json.Append("\\\\");
                        break;
                    case '\b':
                        json.Append("\\b");
                        break;
                    case '\f':
                        json.Append("\\f");
                        break;
                    case '\n':
                        json.Append("\\n");
                        break;
                    case '\r':
                        json.Append("\\r");
                        break;
                    case '\t':
                        json.Append("\\t");
                        break;
                    default:
                        if (c < ' ')
                        {
                            json.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            json.Append(c);
                        }
                        break;
                }
            }
            json.Append('"');
        }
    }
}
