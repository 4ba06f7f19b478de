using System;
using Xunit;

public class AdTests : GameTest
{
	[Fact]
	public void TheStartShowsTheFlurryBannerAndAFailedBannerStopsWhereNoNetworkIsLeft()
	{
		StartAdServer();
		Start();
		Assert.Contains("(ad shown) " + MyGameConstants.FLURRY_ID_BANNER, output.ToString());

		FlurryAndroid.fill = false;
		output.GetStringBuilder().Clear();
		Restart();
		Assert.DoesNotContain("(ad shown)", output.ToString());
		Assert.Contains("No ad network left for the banner", log.ToString());
	}

	[Fact]
	public void TheScreenThatReachesTheCountShowsAnInterstitial()
	{
		StartAdServer();
		Start();
		MyPlayerPrefsManager.saveCountForInterstitial(MyGameConstants.ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL - 2);
		Tap("PlayButton");
		Assert.DoesNotContain(MyGameConstants.FLURRY_ID_INTERSTITIAL, output.ToString());
		Tap("5001");
		Assert.Contains("(ad shown) " + MyGameConstants.FLURRY_ID_INTERSTITIAL, output.ToString());
		Assert.Equal(0, MyPlayerPrefsManager.loadCountForInterstitial());
	}

	[Fact]
	public void AVideoGivesCoinsAtMostFiveTimesADayAndWithNoFillSaysNoneIsAvailable()
	{
		OpenLevel(1, 1);
		MyPlayerPrefsManager.saveCoin(0);
		Tap("SolveHintButton", "OkButton", "OkButton", "WatchVideoButton");
		Assert.Equal(MyGameConstants.COIN_WATCH_VIDEO, Coins);
		Assert.Equal("30", Play.CoinLabel.text);
		Assert.Contains("Ganas 30 monedas por ver el vídeo.", Screen);

		MyPlayerPrefsManager.saveVideoPlayTimes(MyGameConstants.MAX_VIDEO_PLAY_PER_DAY);
		Tap("OkButton", "WatchVideoButton");
		Assert.Contains("Ya has visto todos los vídeos de hoy.", Screen);
		Assert.Equal(30, Coins);

		MyPlayerPrefsManager.saveLastVideoDateTime(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
		Tap("OkButton", "WatchVideoButton");
		Assert.Equal(60, Coins);
		Assert.Equal("60", Play.CoinLabel.text);
		Assert.Equal(1, MyPlayerPrefsManager.loadVideoPlayTimes());

		FlurryAndroid.fill = false;
		Tap("OkButton", "WatchVideoButton");
		Assert.Contains("No hay vídeos disponibles ahora.", Screen);
		Assert.Equal(60, Coins);
	}
}
