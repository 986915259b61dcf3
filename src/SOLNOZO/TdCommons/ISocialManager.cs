/*
 * Declares two callback delegates: an error with a code and detail, and a success.
 */
using UnityEngine;

namespace SOLNOZO.TdCommons
{
    public delegate void OnError(string errorCode, string detail);
    public delegate void OnSuccess();
}
