/*
 * Tests for the two steering games: sailing the ship past the rocks to the village, and dragging
 * the viking ship to the men overboard. They check the start dialog, the moving water texture,
 * losing and winning, the reset after a tap, and that the game stops when its page is lost.
 */
using UnityEngine;
using Xunit;

public class SteuerSpieleTests : Buch
{
	[Fact]
	public void SegelnZumDorf()
	{
		Befehle("tap 30 480", "found Segeln");
		Material wasser = Objekt("Segeln/Karte/Karte/Wasser").renderer.material;
		// The ship starts at (100, 0, 300) and is put back there after each sinking or win.
		Bei(new Vector3(100, 0, 300), "Segeln/Karte/Schiff");
		Assert.Contains("Tippe mit dem Finger links auf das Sharky-Schiff und ziehe es zum kleinen Dorf auf der anderen Seite der Insel. Du darfst dabei nicht die Felsen berühren!\nJetzt losfahren", Bildschirm());
		Befehle("tap 30 480", "wait 2");
		Assert.True(wasser.mainTextureOffset.x > 0);
		Assert.True(Sichtbar("Segeln/Pfeil"));

		// Straight onto the island: the ship sinks, and a tap puts it back.
		Befehle("drag Segeln/Karte/Schiff 320,300 6");
		Assert.False(Sichtbar("Segeln/Pfeil"));
		Assert.Contains("Oh nein! Du hast das Schiff versenkt!\nNochmal", Bildschirm());
		Befehle("tap 30 480");
		Bei(new Vector3(100, 0, 300), "Segeln/Karte/Schiff");
		Assert.True(Sichtbar("Segeln/Pfeil"));
		Assert.DoesNotContain("Oh nein", Bildschirm());

		// This route goes around the island, down, across and then up, and the win text must
		// appear only once the last leg reaches the village.
		Befehle("wait 2", "drag Segeln/Karte/Schiff 100,650 10", "drag Segeln/Karte/Schiff 540,650 13");
		Assert.DoesNotContain("Klasse", Bildschirm());
		Befehle("drag Segeln/Karte/Schiff 540,300 10");
		Assert.Contains("Klasse! Du hast es geschafft!\nNochmal", Bildschirm());
		Assert.DoesNotContain("Oh nein", Bildschirm());
		Befehle("tap 30 480");
		Bei(new Vector3(100, 0, 300), "Segeln/Karte/Schiff");
		Assert.DoesNotContain("Klasse", Bildschirm());

		// Once the page is lost, the water offset must stay the same for a second, so the
		// scrolling stops.
		Befehle("lost Segeln");
		float offset = wasser.mainTextureOffset.x;
		Befehle("wait 1");
		Assert.Equal(offset, wasser.mainTextureOffset.x);
		Assert.False(Sichtbar("Segeln/Karte/Schiff"));
	}

	[Fact]
	public void MaennerUeberBordEinsammeln()
	{
		// Without the package, StartTests shows that this page gives the purchase prompt instead
		// of the game.
		Kaufen("sharkyPaket1", "sharky@die_etagenpaket1");
		Befehle("tap 30 480", "found MannUeberBord");
		GameObject mann = Objekt("MannUeberBord/Spawner/Stern(Clone)/OlofModell");
		Assert.True(mann.animation.IsPlaying("Idle3"));
		Assert.Equal(WrapMode.Loop, mann.animation["Idle3"].wrapMode);
		Assert.True(Vector3.Distance(mann.transform.position, Objekt("MannUeberBord/Cube").transform.position) > 100);
		Assert.Contains("Wikinger über Bord! Sammle Olof und seine Mannschaft wieder ein, indem du das Wikingerschiff zu ihnen ziehst.\nJetzt starten", Bildschirm());
		Assert.True(Objekt("MannUeberBord/Wasser").renderer.material.mainTextureOffset.x > 0);

		// Before the ship may move, dragging does nothing.
		Befehle("tap 30 480", "drag MannUeberBord/Cube 320,380 1");
		Bei(new Vector3(320, 0, 300), "MannUeberBord/Cube");

		// A caught man is gone once his splash has played.
		Befehle("wait 2", "drag MannUeberBord/Cube MannUeberBord/Spawner/Stern(Clone)/OlofModell 24", "wait 0.5");
		Assert.False(mann);
		Assert.Single(Object.FindObjectsOfType(typeof(Olofkollision)));
		Assert.DoesNotContain("Klasse", Bildschirm());
		Befehle("drag MannUeberBord/Cube MannUeberBord/Spawner/Stern(Clone)/OlofModell 24");
		Assert.Contains("Klasse! Das hast du toll gemacht. Möchtest du es nochmal versuchen?\nNochmal", Bildschirm());

		// The finger lifts where the ship is put back, so that it does not steer it off again.
		Befehle("tap 320 300", "wait 0.1");
		Assert.DoesNotContain("Klasse", Bildschirm());
		Bei(new Vector3(320, 0, 300), "MannUeberBord/Cube");
		// After the reset the spawner is not finished and again holds a single Olofkollision.
		Assert.False(Objekt("MannUeberBord/Spawner").GetComponent<SpawnMen>().getfinished());
		Assert.Single(Object.FindObjectsOfType(typeof(Olofkollision)));
	}
}
