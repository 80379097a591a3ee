/*
 * Lists the three ways an ad can treat the device status bar.
 */
using UnityEngine;

namespace ChartboostSDK
{
public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	};
}
