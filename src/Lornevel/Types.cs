/*
 * Declares callback delegate types taking zero to three typed arguments, and the JSONValueType
 * enum naming the six kinds of value a JSON node can hold.
 */
using System;

namespace Lornevel
{
    #region Custom types
    // Define custom delegates that can receive custom arguments
    public delegate void Callback();
    public delegate void Callback<T>(T arg1);
    public delegate void Callback<T, U>(T arg1, U arg2);
    public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

    #region LitJSON

    public enum JSONValueType
    {
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null
    }

    #endregion

    #endregion
}
