/*
 * Tests for the start of the app: the MD5 helper, the introduction text and how long it stays, the
 * three buttons along the bottom and what they open, the purchase prompt on each unbought page,
 * and finding and losing every trackable page.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Buch
{
	[Fact]
	public void Md5SummeBehaeltJedesByteZweistellig()
	{
		// The digest of "" holds the bytes 0x00 and 0x04: each keeps its leading zero.
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Md5.Md5Sum(""));
	}

	[Fact]
	public void AnleitungBisZumTippenDannDieKnoepfe()
	{
		GUINoTracking noTracking = Objekt("ARCamera").GetComponent<GUINoTracking>();
		Assert.Contains("Scanne eine Komplette Seite", Bildschirm());
		// The text box takes the frame's proportions (the placeholder is 2 wide and 3 high).
		Rect text = PlayerLoop.screen.First(e => e.text.StartsWith("Scanne")).rect;
		Assert.Equal(1.5, text.width / text.height, 3);
		Befehle("tap 30 480");
		Assert.DoesNotContain("Scanne", Bildschirm());
		Assert.False(noTracking.getActive());
		Befehle("wait 2");
		Assert.True(noTracking.getActive());
		// The buttons show only after the two-second wait, at x 62, 494 and 578 on row 908; the
		// later tests tap these same points.
		Assert.Equal(new[] { "[] at 62 908", "[] at 494 908", "[] at 578 908" }, geraet.Bildschirm().Where(t => t.EndsWith(" 908")));
	}

	[Fact]
	public void AnleitungGehtNachSiebenSekunden()
	{
		// The text is still there at 6.8 seconds and gone at 7.1, so it disappears between those
		// two times.
		Befehle("wait 6.8");
		Assert.Contains("Scanne", Bildschirm());
		Befehle("wait 0.3");
		Assert.DoesNotContain("Scanne", Bildschirm());
	}

	[Fact]
	public void InfoKnopfZeigtHilfeBisZumTippen()
	{
		Befehle("wait 2", "tap 578 908");
		Assert.Contains("Du siehst noch nicht was du sehen willst?", Bildschirm());
		Assert.Contains("Weiter", Bildschirm());
		Befehle("tap 30 480");
		Assert.DoesNotContain("Du siehst", Bildschirm());
	}

	[Fact]
	public void ElternKnopfOeffnetElternbereich()
	{
		Assert.Null(Objekt("Anchor Parenting"));
		Befehle("wait 2", "tap 62 908");
		Assert.NotNull(Objekt("Anchor Parenting"));
	}

	[Fact]
	public void MarkerKnopfOeffnetMarkerAdresse()
	{
		Befehle("wait 2", "tap 494 908");
		Assert.Contains("open URL http://localhost/sharky/marker.pdf", Log());
	}

	[Theory]
	[InlineData("Muenzensammeln", "1")]
	[InlineData("SchildeTruemmern", "2")]
	[InlineData("KammSenso", "1")]
	[InlineData("Woelfe", "2")]
	[InlineData("SchildeSortieren", "1")]
	[InlineData("SeilDurchschneiden", "2")]
	[InlineData("Winkt", "2")]
	[InlineData("MannUeberBord", "1")]
	public void VerkaufteSeiteZeigtKaufaufforderung(string seite, string paket)
	{
		// Each page needs the package named beside it; losing the page hides the prompt, and
		// tapping its button opens the parents' area.
		Befehle("tap 30 480", "found " + seite);
		Assert.Contains("Dafür musst du das Paket " + paket + " im Eltern-Bereich kaufen!\nZum Elternbereich", Bildschirm());
		Befehle("lost " + seite);
		Assert.DoesNotContain("Dafür", Bildschirm());
		Befehle("found " + seite, "tap 30 480");
		Assert.NotNull(Objekt("Anchor Parenting"));
		Assert.DoesNotContain("Dafür", Bildschirm());
	}

	[Fact]
	public void JedeSeiteLaesstSichFindenUndVerlieren()
	{
		// Every TrackableBehaviour in the scene is found once, so the number of found lines in the
		// log must equal the number of pages, 19.
		foreach (TrackableBehaviour seite in Object.FindObjectsOfType(typeof(TrackableBehaviour)))
			Befehle("found " + seite.TrackableName, "wait 0.5", "lost " + seite.TrackableName);
		Assert.Equal(19, Log().Split('\n').Count(l => l.StartsWith("Trackable ") && l.EndsWith(" found")));
	}
}
