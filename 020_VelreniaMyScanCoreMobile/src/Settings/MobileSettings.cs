/*
 * Mobile settings type that adds no members to BaseSettings and is sealed.
 */
using System.Reflection;

namespace Velrenia.MyScan.Core.Mobile.Settings
{
	[Obfuscation(Exclude = true)]
	public sealed class MobileSettings : Core.Settings.BaseSettings
	{
	}
}
