/*
 * Banner ad client contract: create a view with unit id, size and position, load a request, and
 * show, hide or destroy it.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(String adUnitId,
                      AdSize adSize,
                      AdPosition position);
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
