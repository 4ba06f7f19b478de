/// <summary>
/// Banner sizes ShowBanner passes on; SmartBanner is the selector's default.
/// </summary>
public enum MyBannerSizeEnum
{
	Empty,
	SmartBanner
}
