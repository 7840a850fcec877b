/*
 * Lists the supported device types and maps each one to the origin string stored on new tickets.
 */
using System;
using Velrenia.MyScan.Core.Mobile.Basket;

namespace Velrenia.MyScan.Core.Mobile.AppEngine
{
	public enum MobileDeviceType
	{
		Android,
		IPhone,

		AndroidMobile
	}

	internal static class MobileDeviceTypeToOriginConverter
	{
		public static string Convert(MobileDeviceType mobileDeviceType)
		{
			switch (mobileDeviceType)
			{
				// Both Android values give Origin.Android. A cast value such as
				// (MobileDeviceType)5 falls to the default branch and throws.
				case MobileDeviceType.Android:
				case MobileDeviceType.AndroidMobile:
					return Origin.Android;
				case MobileDeviceType.IPhone:
					return Origin.IPhone;
				default:
					throw new ArgumentOutOfRangeException(nameof(mobileDeviceType));
			}
		}
	}
}
