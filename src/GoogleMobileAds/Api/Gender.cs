/*
 * Gender codes for the ads API; default(Gender) is zero, which is Unknown.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
