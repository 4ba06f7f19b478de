/*
 * Checks the screen that lists other apps, fed by the local ad server that GameTest starts and the
 * game reaches through the http_proxy setting: its rows, the URL a tap opens, the reload on
 * resume, and the message shown when the network is unreachable or the server is down.
 */
using System;
using UnityEngine;
using Xunit;

public class MoreAppsTests : GameTest
{
	private const string Grid = "/UI Root/Camera/InAppAdScreen/Scrollview/Grid";

	[Fact]
	public void TheScreenListsTheServersAppsOpensATappedOneAndReloadsOnResume()
	{
		StartAdServer();
		Start();
		Assert.True(Display.Tap("MoreAppsButton"));
		// resumed while the list loads: it is loaded once
		Host.Pause(true);
		Host.Pause(false);
		Assert.Contains("Cargando...", Screen);
		Host.Run(2f);
		// Pausing and resuming mid-load still leaves exactly the server's two apps, not a doubled
		// list.
		Assert.Equal(2, GameObject.Find(Grid).transform.childCount);
		string screen = Screen;
		Assert.DoesNotContain("Cargando...", screen);
		Assert.Contains("1[7000]  <sopa.png>  Sopa de Letras  Encuentra las palabras escondidas.\nCientos de tableros.", screen);
		Assert.Contains("2[7001]  <fotos.png>  Cuatro Fotos", screen);

		Tap("7001");
		// The opened URL is printed to the console, which the base class captures in output.
		Assert.Contains("(open URL) http://example.com/apps/cuatro-fotos", output.ToString());

		Host.Pause(true);
		Host.Pause(false);
		Host.Run(2f);
		// The reload after resume replaces the rows, so the count stays 2.
		Assert.Equal(2, GameObject.Find(Grid).transform.childCount);

		Tap("BackButton");
		Assert.True(IsOpen("StartScreen"));
	}

	[Fact]
	public void WithNoNetworkTheScreenAsksNothingAndSaysSo()
	{
		Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", "NotReachable");
		Start();
		Tap("MoreAppsButton");
		Assert.Contains("Comprueba tu conexión a Internet", Screen);
		Assert.Equal(0, GameObject.Find(Grid).transform.childCount);
	}

	[Fact]
	public void WithTheServerDownTheRequestsErrorShowsTheNetworkMessage()
	{
		// The ad server process is static and may still run from an earlier test, so it is stopped
		// here to make the request fail.
		StopAdServer();
		Start();
		Tap("MoreAppsButton");
		Assert.Contains("Comprueba tu conexión a Internet", Screen);
		// The refused connection is written to the error stream captured in log.
		Assert.Contains("Connection refused", log.ToString());
	}
}
