/*
 * Lists the outcomes a profile API call can end in; None means success, and the networking layer
 * maps HTTP status codes and server error strings onto the other values.
 */
using Lornevel;
using UnityEngine;

namespace Lornevel.Networking
{
    public enum ProfileErrors
    {
        None,
        InvalidPassword,
        UnknownUser,
        UnknownSchoolYear,
        ConnectionFailed,
        AccessDenied,
        UnknownRequest,
        InternalServerError,
        APIError,
        ServerInMaintenance,
        UserIsNoChild,
        LoggedInElsewhere,
        BadRequest,
        UnknownError,
        MustUpdate,
        InvalidJSON,
        SaveStateFailed,
        UsernameNotUnique,
        UsernameInvalid,
        ProfileNotFound
    }
}
