/*
 * Tests for the tapping games, each one bought first with Kaufen where it needs a package:
 * breaking shields, playing the combs, scaring off the wolves, cutting the rope, the quarrelling
 * brothers, the sound pages and the gestures. Each test reads the start dialog, dismisses it with
 * a tap, plays the game through and checks the win text, the sounds and which objects are visible,
 * and then often the reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TippSpieleTests : Buch
{
	[Theory]
	[InlineData("SchildeTruemmern")]
	[InlineData("Puzzle")]
	public void SchildeZerschlagen(string seite)
	{
		// Puzzle and SchildeTruemmern run the same game and are checked against the same fourteen
		// shields.
		Kaufen("sharkyPaket2", "sharky@sylarixpaket2");
		Befehle("tap 30 480", "found " + seite);
		Assert.Contains("Zerschlage die Schilde auf beiden Seiten des Schiffes vom bösen Wikinger Olof, indem du mit dem Finger darauf tippst.\nJetzt starten", Bildschirm());
		Befehle("tap 30 480", "wait 1");
		Assert.DoesNotContain("Zerschlage", Bildschirm());

		// A shield tapped twice counts once.
		Befehle("tap " + seite + "/Schild1", "tap " + seite + "/Schild1");
		// Shields 2 to 14 each hide when tapped, and the win text must not show before the last
		// one; with Schild1 tapped twice, exactly 14 one-shot sounds prove that the repeat played
		// nothing.
		for (int i = 2; i <= 14; i++)
		{
			Assert.DoesNotContain("Klasse", Bildschirm());
			Befehle("tap " + seite + "/Schild" + i);
			Assert.False(Sichtbar(seite + "/Schild" + i));
		}
		Assert.Equal(14, Objekt(seite).audio.oneShots.Count);
		Assert.Contains("Klasse! Du hast es geschafft!\nNochmal", Bildschirm());

		// The retry tap brings the shields back, checked on Schild1.
		Befehle("wait 1", "tap 30 480");
		Assert.DoesNotContain("Klasse", Bildschirm());
		Assert.True(Sichtbar(seite + "/Schild1"));
	}

	[Fact]
	public void KaemmeKlingen()
	{
		Kaufen("sharkyPaket1", "sharky@die_etagenpaket1");
		Befehle("tap 30 480", "found KammSenso");
		Assert.Contains("Klicke auf die Kämme und spiele eine schaurige Melodie.\nJetzt starten", Bildschirm());
		Befehle("tap 30 480", "tap KammSenso/Kamm1");
		// A comb tapped before the one-second wait after the start tap plays nothing.
		Assert.False(Objekt("KammSenso/Kamm1").audio.isPlaying);

		// A tap beside the combs plays none of the comb sounds.
		Befehle("wait 1", "tap 300 300");
		Assert.DoesNotContain(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), a => a.isPlaying && a.name.StartsWith("Kamm"));
		Befehle("tap KammSenso/Kamm3");
		Assert.True(Objekt("KammSenso/Kamm3").audio.isPlaying);
		Assert.True(Objekt("KammSenso/Kamm3").particleSystem.isPlaying);
		// Kamm3 plays its own sound and particles, while Kamm1 stays silent.
		Assert.False(Objekt("KammSenso/Kamm1").audio.isPlaying);
	}

	[Fact]
	public void WoelfeVertreiben()
	{
		Kaufen("sharkyPaket2", "sharky@sylarixpaket2");
		Befehle("tap 30 480", "found Woelfe");
		Assert.Contains("Vertreibe die Wölfe mit einer schaurigen Kamm-Melodie! Klicke dafür die Kämme an.\nJetzt starten", Bildschirm());
		Befehle("tap 30 480", "tap Woelfe/WolfKamm1", "tap Woelfe/WolfKamm2");
		// The comb sounds are played as one-shots on the Woelfe object and carry the comb's name.
		Assert.Equal(new[] { "Kamm1", "Kamm2" }, Objekt("Woelfe").audio.oneShots.Select(c => c.name));

		// A tap beside the combs does not count.
		for (int i = 3; i <= 7; i++) Befehle("tap Woelfe/WolfKamm1");
		Befehle("tap 320 150");
		Assert.True(Sichtbar("Woelfe/Wolf3"));
		// With the two earlier taps and the five in the loop, this is the eighth counted comb tap,
		// and it drives Wolf3 off with the Heulen sound.
		Befehle("tap Woelfe/WolfKamm2");
		Assert.False(Sichtbar("Woelfe/Wolf3"));
		Assert.Equal("Heulen", Objekt("Woelfe").audio.oneShots.Last().name);

		// After a wolf runs off, the combs rest for four seconds.
		for (int i = 1; i <= 16; i++) Befehle(i % 8 == 1 ? "wait 4" : "", "tap Woelfe/WolfKamm1");
		Assert.False(Sichtbar("Woelfe/Wolf2") || Sichtbar("Woelfe/Wolf1"));
		Assert.DoesNotContain("Klasse", Bildschirm());
		// The win text comes only a further second after the last wolf leaves.
		Befehle("wait 1");
		Assert.Contains("Klasse! Du hast es geschafft!\nNochmal", Bildschirm());

		// After the retry tap and two seconds the wolves are back.
		Befehle("tap 30 480", "wait 2");
		Assert.True(Sichtbar("Woelfe/Wolf1") && Sichtbar("Woelfe/Wolf3"));
		Assert.DoesNotContain("Klasse", Bildschirm());
	}

	[Fact]
	public void SeilDurchschneiden()
	{
		Kaufen("sharkyPaket2", "PAKET2_SECRET_PLACEHOLDER");
		Befehle("tap 30 480", "found SeilDurchschneiden");
		Material wasser = Objekt("SeilDurchschneiden/Wasser").renderer.material;
		Animation hai = Objekt("SeilDurchschneiden/Hai").animation;
		Assert.True(hai.IsPlaying("SHARKYGREIFTSEIL"));
		Assert.Contains("Hilf Sharky durch Antippen seines Armes das Tau des Ankers durch- zuschneiden, damit Olofs Schiff in dem tosenden Wind abtreibt.\nJetzt starten", Bildschirm());
		Befehle("tap 30 480", "wait 1");
		Assert.True(wasser.mainTextureOffset.x > 0);

		// A tap while the cut is playing does not count.
		Befehle("tap SeilDurchschneiden/Hai");
		Assert.True(hai.IsPlaying("SCHNEIDEN"));
		Befehle("tap SeilDurchschneiden/Hai", "wait 1");
		// Only one one-shot sound plays after the two taps, so the tap during SCHNEIDEN was
		// ignored.
		Assert.Single(Objekt("SeilDurchschneiden").audio.oneShots);
		Assert.True(Sichtbar("SeilDurchschneiden/Phase1"));

		// The phases follow the count of cuts: one gives Phase1, two Phase2, five Phase3 and eight
		// both parts of Phase4, and each new phase hides the one before.
		Befehle("tap SeilDurchschneiden/Hai", "wait 1");
		Assert.True(Sichtbar("SeilDurchschneiden/Phase2") && !Sichtbar("SeilDurchschneiden/Phase1"));
		for (int i = 3; i <= 5; i++) Befehle("tap SeilDurchschneiden/Hai", "wait 1");
		Assert.True(Sichtbar("SeilDurchschneiden/Phase3") && !Sichtbar("SeilDurchschneiden/Phase2"));
		for (int i = 6; i <= 8; i++) Befehle("tap SeilDurchschneiden/Hai", "wait 1");
		Assert.True(Sichtbar("SeilDurchschneiden/Phase4Teil1") && Sichtbar("SeilDurchschneiden/Phase4Teil2") && !Sichtbar("SeilDurchschneiden/Phase3"));
		Assert.True(hai.IsPlaying("SEILISTDURCH"));
		Assert.DoesNotContain("Klasse", Bildschirm());
		// The win text waits about two seconds after the rope is through, while SEILISTDURCH
		// plays.
		Befehle("wait 2");
		Assert.Contains("Klasse! Du hast es geschafft!\nNochmal", Bildschirm());

		Befehle("tap 30 480");
		Assert.True(Sichtbar("SeilDurchschneiden/Phase1") && !Sichtbar("SeilDurchschneiden/Phase4Teil1"));
		Assert.DoesNotContain("Klasse", Bildschirm());

		// As in the sailing game, losing the page must stop the water's scrolling.
		Befehle("lost SeilDurchschneiden");
		float offset = wasser.mainTextureOffset.x;
		Befehle("wait 1");
		Assert.Equal(offset, wasser.mainTextureOffset.x);
	}

	[Fact]
	public void BruederStreiten()
	{
		Kaufen("sharkyPaket1", "sharky@sylarixpaket1");
		Befehle("tap 30 480", "found Schreien");
		Assert.Contains("Bjarni und Leif geraten in einen Streit. Klicke auf die Brüder und beobachte einen handfesten Wikingerstreit!\nJetzt starten", Bildschirm());
		// The start tap lands on Leif: before it the brothers do nothing.
		Befehle("tap Schreien/Leif", "wait 1");
		Assert.False(Objekt("Schreien/Leif").animation.isPlaying);
		Assert.DoesNotContain("Bjarni und Leif", Bildschirm());

		Befehle("tap Schreien/Bjarni");
		Assert.True(Objekt("Schreien/Bjarni").animation.IsPlaying("BjarniSchimpft"));
		Assert.True(Objekt("Schreien/Bjarni").audio.isPlaying);
		Assert.False(Objekt("Schreien/Leif").audio.isPlaying);

		// Once the page is lost, a tap on the Leif object plays no sound, and canTouch is false.
		Befehle("lost Schreien", "tap Schreien/Leif");
		Assert.False(Objekt("Schreien/Leif").audio.isPlaying);
		Assert.False(Objekt("Schreien").GetComponent<AnschreienLuB>().canTouch);
	}

	[Fact]
	public void GeraeuscheSeitenZeigenIhrenStarttext()
	{
		Kaufen("sharkyPaket1", "sharky@sylarixpaket1");
		Kaufen("sharkyPaket2", "sharky@sylarixpaket2");
		Befehle("tap 30 480");
		// The two parts of the first sound page share one start text, GeraeuscheZwei has its own,
		// and each page's Modell is visible while the page is found.
		foreach (string seite in new[] { "GeraeuscheEinsTeil1", "GeraeuscheEinsTeil2", "GeraeuscheZwei" })
		{
			Befehle("found " + seite);
			Assert.Contains(seite == "GeraeuscheZwei"
				? "Vorsicht Waldtrolle! Klicke auf Sigurd, Michi & Co. und höre zu, wie sie Olofs böse Wikinger- mannschaft vertreiben. Aber nicht selber erschrecken!\nJetzt starten"
				: "Finde die versteckten Geräusche! Halte dafür die Kamera erst auf die rechte und dann auf die linke Buch- seite.\nJetzt suchen", Bildschirm());
			Assert.True(Sichtbar(seite + "/Modell"));
			Befehle("tap 30 480");
			Assert.DoesNotContain("Jetzt", Bildschirm());
			Befehle("lost " + seite);
		}
	}

	[Fact]
	public void SharkyZeigtSeineGesten()
	{
		// Einleger and Gesten behave alike: once found, they play their sound and queue the three
		// gestures in an order the test does not fix, so the names are sorted; once lost, the
		// sound stops and the shark is hidden.
		foreach (string seite in new[] { "Einleger", "Gesten" })
		{
			Befehle("found " + seite);
			Assert.True(Objekt(seite).audio.isPlaying);
			Assert.Equal(new[] { "Lachen", "Springen", "Winken" }, Objekt(seite + "/Hai").animation.queued.OrderBy(n => n));
			Befehle("lost " + seite);
			Assert.False(Objekt(seite).audio.isPlaying);
			Assert.False(Sichtbar(seite + "/Hai"));
		}

		MasterSkript master = Objekt("MasterSkript").GetComponent<MasterSkript>();
		// setPaket1 marks both gesture pages as bought, and getPaket1 turns false once the
		// Einleger object is made inactive.
		master.setPaket1(true);
		Assert.True(Objekt("Einleger").GetComponent<EventHandlerSharkyGesten>().bought && Objekt("Gesten").GetComponent<EventHandlerSharkyGesten>().bought);
		Assert.True(master.getPaket1());
		Objekt("Einleger").SetActive(false);
		Assert.False(master.getPaket1());
	}

	[Fact]
	public void SharkyWinkt()
	{
		Kaufen("sharkyPaket2", "YOUR_PACKAGE2_UNLOCK_SECRET");
		// This page queues its three animations in a fixed order, so they are compared without
		// sorting.
		Befehle("found Winkt");
		Assert.True(Objekt("Winkt").audio.isPlaying);
		Assert.True(Sichtbar("Winkt/Hai"));
		Assert.Equal(new[] { "Hallo", "Winkt", "Tschuess" }, Objekt("Winkt/Hai").animation.queued);
	}
}
