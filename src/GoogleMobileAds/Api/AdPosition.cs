/*
 * Chooses whether a banner sits at the screen's top or bottom.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition {
		Top = 0,
		Bottom = 1,
	}
}
