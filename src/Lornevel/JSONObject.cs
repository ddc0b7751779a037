/*
 * Keeps named JSON values in two collections that change together: a dictionary for lookup and a
 * list of names for order, so text is written back with the names in the order they were first
 * added. The nested Parser walks the text forward with a single position index, reading one value
 * recursively and building objects, arrays and JSONValue leaves as it goes. Any syntax error is
 * thrown as a FormatException and caught only in ParseText, which logs it and returns null.
 * JSONObject.Parse and JSONArray.Parse add a check on the kind of the top value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Lornevel
{
    /// <summary>
    /// A JSON object: named values in the order they were added. Parse reads JSON text and
    /// ToString writes it (compact, numbers in the invariant culture), so server replies and saved
    /// states go through here both ways.
    /// </summary>
    public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
    {
        /// <summary>
        /// Lookup by name; every change goes to both this and keys, which hold the same names.
        /// </summary>
        private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();
        /// <summary>
        /// The names in the order they were first added; WriteTo and the enumerator follow this
        /// order.
        /// </summary>
        private readonly List<string> keys = new List<string>();

        public JSONObject()
        {
        }

        /// <summary>
        /// A deep copy of another object.
        /// </summary>
        public JSONObject(JSONObject other)
        {
            // Copying null gives an empty object rather than an error.
            if (other == null)
            {
                return;
            }
            foreach (string key in other.keys)
            {
                JSONValue value = other.values[key];
                // Going through Add keeps the other object's name order. A null value stays null,
                // and any other value is deep-copied by the JSONValue copy constructor, so nested
                // objects and arrays are not shared with the original.
                Add(key, value != null ? new JSONValue(value) : null);
            }
        }

        /// <summary>
        /// A copy of the names, so the object may be changed while they are walked.
        /// </summary>
        public ICollection<string> Keys
        {
            get { return keys.ToArray(); }
        }

        public int Count
        {
            get { return keys.Count; }
        }

        /// <summary>
        /// Null when the name is missing. Setting adds the name or replaces its value.
        /// </summary>
        public JSONValue this[string key]
        {
            get { return GetValue(key); }
            set { Add(key, value); }
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>
        /// Adds the name, or replaces its value when it is already there (keeping its place).
        /// </summary>
        public void Add(string key, JSONValue value)
        {
            // Only a new name is appended to keys, so setting an existing name again never puts a
            // duplicate in the order list.
            if (!values.ContainsKey(key))
            {
                keys.Add(key);
            }
            values[key] = value;
        }

        public void Add(KeyValuePair<string, JSONValue> pair)
        {
            Add(pair.Key, pair.Value);
        }

        public void Remove(string key)
        {
            // The list is touched only when the dictionary really held the name, so removing a
            // missing name does nothing; List.Remove searches the names one by one.
            if (values.Remove(key))
            {
                keys.Remove(key);
            }
        }

        public void Clear()
        {
            values.Clear();
            keys.Clear();
        }

        #region Typed getters

        public JSONValue GetValue(string key)
        {
            JSONValue value;
            // TryGetValue leaves value null when the name is missing, and the indexer and every
            // typed getter test for that null.
            values.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// An empty string when the name is missing.
        /// </summary>
        public string GetString(string key)
        {
            JSONValue value = GetValue(key);
            // Only a missing name, or a name stored with a C# null, counts as missing here. A
            // parsed JSON null is a JSONValue of type Null, so it gets past this test and yields
            // its Str, which is null, with no warning.
            if (value == null)
            {
                ReportMissing(key, "string");
                return string.Empty;
            }
            // A value of another type is not converted: a number gives its unused Str, which is
            // null.
            return value.Str;
        }

        /// <summary>
        /// NaN when the name is missing.
        /// </summary>
        public double GetNumber(string key)
        {
            JSONValue value = GetValue(key);
            if (value == null)
            {
                ReportMissing(key, "number");
                return double.NaN;
            }
            // A present value of another type gives its unused Number, 0, so only NaN marks a
            // missing name.
            return value.Number;
        }

        public JSONObject GetObject(string key)
        {
            JSONValue value = GetValue(key);
            if (value == null)
            {
                ReportMissing(key, "object");
                return null;
            }
            // As with the other getters, a present value of another type gives null here, without
            // a warning.
            return value.Obj;
        }

        public bool GetBoolean(string key)
        {
            JSONValue value = GetValue(key);
            if (value == null)
            {
                ReportMissing(key, "boolean");
                return false;
            }
            // A present non-boolean gives false, the same as a missing name, so only the logged
            // warning tells them apart.
            return value.Boolean;
        }

        public JSONArray GetArray(string key)
        {
            JSONValue value = GetValue(key);
            if (value == null)
            {
                ReportMissing(key, "array");
                return null;
            }
            return value.Array;
        }

        private static void ReportMissing(string key, string kind)
        {
            Debug.LogWarningFormat("JSONObject: no {0} named \"{1}\"", kind, key);
        }

        #endregion

        #region Reading and writing

        /// <summary>
        /// The object in the JSON text, or null (with an error logged) when the text is not one
        /// JSON object.
        /// </summary>
        public static JSONObject Parse(string jsonString)
        {
            // Null here means ParseText has already logged why.
            JSONValue value = Parser.ParseText(jsonString);
            if (value == null)
            {
                return null;
            }
            // Valid JSON of another kind, such as the text null or [1], is rejected here with its
            // own error.
            if (value.Type != JSONValueType.Object)
            {
                Debug.LogError("JSONObject.Parse: the text is not a JSON object");
                return null;
            }
            return value.Obj;
        }

        public override string ToString()
        {
            var json = new StringBuilder();
            WriteTo(json);
            return json.ToString();
        }

        internal void WriteTo(StringBuilder json)
        {
            json.Append('{');
            // A comma goes before every entry but the first, so an empty object writes {} and no
            // trailing comma appears.
            for (int i = 0; i < keys.Count; i++)
            {
                if (i > 0)
                {
                    json.Append(',');
                }
                // Names go through the same escaping as string values, so a quote inside a name is
                // written with a backslash before it.
                JSONValue.WriteString(json, keys[i]);
                json.Append(':');
                JSONValue value = values[keys[i]];
                // A name stored with a C# null writes the literal null, so that entry parses back
                // as a JSONValue of type Null, not as a missing name.
                if (value == null)
                {
                    json.Append("null");
                }
                else
                {
                    value.WriteTo(json);
                }
            }
            json.Append('}');
        }

        #endregion

        public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
        {
            // Walking a copy of the names lets the caller add or remove entries during the loop;
            // TryGetValue skips names removed since the copy, and names added after it are not
            // visited.
            foreach (string key in keys.ToArray())
            {
                JSONValue value;
                if (values.TryGetValue(key, out value))
                {
                    yield return new KeyValuePair<string, JSONValue>(key, value);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Reads JSON text (RFC 8259) into values.
        /// </summary>
        internal class Parser
        {
            private readonly string text;
            /// <summary>
            /// Index of the next character to read; each Read method starts at it and leaves it
            /// just past what it consumed.
            /// </summary>
            private int position;

            private Parser(string text)
            {
                this.text = text;
            }

            /// <summary>
            /// The one value the text holds, or null (with an error logged) when the text is not
            /// valid JSON.
            /// </summary>
            public static JSONValue ParseText(string text)
            {
                if (string.IsNullOrEmpty(text))
                {
                    Debug.LogError("JSON parse error: empty text");
                    return null;
                }
                var parser = new Parser(text);
                try
                {
                    JSONValue value = parser.ReadValue();
                    parser.SkipWhitespace();
                    // After the value and any trailing white space the text must be used up, so
                    // "{} {}" or "1 x" fails here.
                    if (parser.position != text.Length)
                    {
                        throw parser.Error("unexpected text after the value");
                    }
                    return value;
                }
                catch (FormatException e)
                {
                    // Only FormatException, the type that Error builds, is turned into a logged
                    // null; any other exception goes on to the caller.
                    Debug.LogError("JSON parse error: " + e.Message);
                    return null;
                }
            }

            private JSONValue ReadValue()
            {
                SkipWhitespace();
                if (position >= text.Length)
                {
                    throw Error("unexpected end of text");
                }
                char c = text[position];
                // The first character decides the kind of value; each branch consumes the whole
                // value, so the caller resumes just after it.
                switch (c)
                {
                    case '{':
                        return new JSONValue(ReadObject());
                    case '[':
                        return new JSONValue(ReadArray());
                    case '"':
                        return new JSONValue(ReadString());
                    case 't':
                        // ReadWord checks the whole word, so "tru" at the end of the text fails,
                        // while "trueX" passes here and fails later on the X.
                        ReadWord("true");
                        return new JSONValue(true);
                    case 'f':
                        ReadWord("false");
                        return new JSONValue(false);
                    case 'n':
                        ReadWord("null");
                        return new JSONValue(JSONValueType.Null);
                    default:
                        // A number must start with a minus or a digit; +1 or .5 lands in the error
                        // below.
                        if (c == '-' || (c >= '0' && c <= '9'))
                        {
                            return new JSONValue(ReadNumber());
                        }
                        throw Error("unexpected character '" + c + "'");
                }
            }

            private JSONObject ReadObject()
            {
                var obj = new JSONObject();
                position++; // {
                SkipWhitespace();
                // Peek gives '\0' at the end of the text, so an unclosed "{" falls through to the
                // name check and fails there.
                if (Peek() == '}')
                {
                    position++;
                    return obj;
                }
                while (true)
                {
                    SkipWhitespace();
                    if (Peek() != '"')
                    {
                        throw Error("expected a name in quotes");
                    }
                    string key = ReadString();
                    SkipWhitespace();
                    Expect(':');
                    // ReadValue skips its own leading white space. A name that appears twice keeps
                    // its first place but takes the last value, so {"a":1,"b":2,"a":3} gives a 3,
                    // then b 2.
                    obj.Add(key, ReadValue());
                    SkipWhitespace();
                    char c = Next();
                    if (c == '}')
                    {
                        return obj;
                    }
                    if (c != ',')
                    {
                        // Stepping back one puts the reported position on the offending character
                        // itself rather than just after it.
                        position--;
                        throw Error("expected ',' or '}'");
                    }
                }
            }

            private JSONArray ReadArray()
            {
                var array = new JSONArray();
                position++; // [
                SkipWhitespace();
                // An empty array is handled before the loop, because the loop always reads a value
                // first and would throw on the ]; for the same reason a trailing comma, as in
                // [1,], fails in ReadValue.
                if (Peek() == ']')
                {
                    position++;
                    return array;
                }
                while (true)
                {
                    array.Add(ReadValue());
                    SkipWhitespace();
                    char c = Next();
                    if (c == ']')
                    {
                        return array;
                    }
                    if (c != ',')
                    {
                        // Example: for [1 2], Next reads the 2 at index 3, and the step back makes
                        // the message "expected ',' or ']' at position 3".
                        position--;
                        throw Error("expected ',' or ']'");
                    }
                }
            }

            private string ReadString()
            {
                // Skips the opening quote the caller has already seen; the result is then built
                // one char at a time.
                position++; // opening quote
                var str = new StringBuilder();
                while (true)
                {
                    if (position >= text.Length)
                    {
                        throw Error("unterminated string");
                    }
                    char c = text[position++];
                    if (c == '"')
                    {
                        return str.ToString();
                    }
                    // Any character other than a quote or a backslash is copied as it is,
                    // including non-ASCII ones.
                    if (c != '\\')
                    {
                        str.Append(c);
                        continue;
                    }
                    // Next throws at the end of the text, so a string ending in a lone backslash
                    // fails with "unexpected end of text".
                    char escaped = Next();
                    switch (escaped)
                    {
                        case '"':
                        case '\\':
                        case '/':
                            str.Append(escaped);
                            break;
                        case 'b':
                            str.Append('\b');
                            break;
                        case 'f':
                            str.Append('\f');
                            break;
                        case 'n':
                            str.Append('\n');
                            break;
                        case 'r':
                            str.Append('\r');
                            break;
                        case 't':
                            str.Append('\t');
                            break;
                        case 'u':
                            // position is on the first of the four hex digits here; fewer than
                            // four characters left is reported before Substring could throw.
                            if (position + 4 > text.Length)
                            {
                                throw Error("incomplete \\u escape");
                            }
                            int code;
                            // AllowHexSpecifier reads the four characters as hex in either case,
                            // so 00e9 gives 233. Each escape gives one UTF-16 char, so a surrogate
                            // pair written as two escapes comes back as the two halves in order.
                            if (!int.TryParse(text.Substring(position, 4), NumberStyles.AllowHexSpecifier,
                                CultureInfo.InvariantCulture, out code))
                            {
                                throw Error("invalid \\u escape");
                            }
                            str.Append((char)code);
                            // The digits were read from position without moving it, so the four
                            // are skipped only now.
                            position += 4;
                            break;
                        default:
                            throw Error("invalid escape '\\" + escaped + "'");
                    }
                }
            }

            private double ReadNumber()
            {
                int start = position;
                if (Peek() == '-')
                {
                    position++;
                }
                // At least one digit is needed before any dot or exponent, so "-" alone fails here
                // with "expected a digit"; a dot or an e must likewise be followed by digits.
                ReadDigits();
                if (Peek() == '.')
                {
                    position++;
                    ReadDigits();
                }
                if (Peek() == 'e' || Peek() == 'E')
                {
                    position++;
                    if (Peek() == '+' || Peek() == '-')
                    {
                        position++;
                    }
                    ReadDigits();
                }
                // The span has already been checked against JSON's number form, such as -12.5e+3,
                // and is handed whole to double.TryParse.
                string number = text.Substring(start, position - start);
                double result;
                // The invariant culture makes '.' the decimal point, whatever culture the thread
                // uses.
                if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                {
                    throw Error("invalid number '" + number + "'");
                }
                return result;
            }

            private void ReadDigits()
            {
                int start = position;
                while (position < text.Length && text[position] >= '0' && text[position] <= '9')
                {
                    position++;
                }
                if (position == start)
                {
                    throw Error("expected a digit");
                }
            }

            private void ReadWord(string word)
            {
                // CompareOrdinal compares no more characters than the text has left, so a word cut
                // off by the end of the text never matches.
                if (string.CompareOrdinal(text, position, word, 0, word.Length) != 0)
                {
                    throw Error("unexpected word");
                }
                position += word.Length;
            }

            private void Expect(char expected)
            {
                if (Next() != expected)
                {
                    // Steps back so that the message gives the position of the wrong character; at
                    // the end of the text, Next has already thrown.
                    position--;
                    throw Error("expected '" + expected + "'");
                }
            }

            private char Peek()
            {
                // Gives '\0' at the end of the text instead of throwing, so callers can test the
                // next character without a bounds check.
                return position < text.Length ? text[position] : '\0';
            }

            private char Next()
            {
                if (position >= text.Length)
                {
                    throw Error("unexpected end of text");
                }
                return text[position++];
            }

            private void SkipWhitespace()
            {
                // A byte order mark at the start of a downloaded text counts as white space.
                while (position < text.Length && (char.IsWhiteSpace(text[position]) || text[position] == '\uFEFF'))
                {
                    position++;
                }
            }

            private FormatException Error(string message)
            {
                // The position is the one at the moment of the error, counted from 0: "1.x" gives
                // "expected a digit at position 2".
                return new FormatException(string.Format("{0} at position {1}", message, position));
            }
        }
    }
}
