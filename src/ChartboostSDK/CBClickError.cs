/*
 * Lists the ways a click can fail: URI problems, age-gate failure or an internal error.
 */
using UnityEngine.Networking;
using GoogleMobileAds.Api;
using ChartboostSDK;

namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    };
}
