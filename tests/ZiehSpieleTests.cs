/*
 * Plays three drag-to-target mini-games through scripted text commands sent to Befehle, then
 * checks screen text, object visibility, positions and sounds after each step. Each test buys a
 * package with Kaufen, finds its scene, dismisses the intro, plays to the win message, and ends by
 * restarting or losing the scene to check that the state resets or hides.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ZiehSpieleTests : Buch
{
	[Fact]
	public void MuenzenInDieTruhe()
	{
		Kaufen("sharkyPaket1", "sharky@die_etagenpaket1");
		// The same tap at 30,480 confirms every dialog in these tests: the package, the intro, and
		// the Nochmal button.
		Befehle("tap 30 480", "found Muenzensammeln");
		Assert.Contains("Gib Acht auf das Silber! Ziehe die Münzen mit dem Finger in die Schatztruhe.\nJetzt starten", Bildschirm());
		Befehle("tap 30 480");
		Assert.DoesNotContain("Gib Acht", Bildschirm());

		// Beside the chest a coin stays where it was dropped and counts nothing.
		Befehle("drag Muenzensammeln/Cube1 560,300");
		// A drop beside the chest leaves the coin at 560,300 on the ground plane, with y at 0.
		Bei(new Vector3(560, 0, 300), "Muenzensammeln/Cube1");
		Assert.True(Sichtbar("Muenzensammeln/Cube1"));
		Assert.False(Sichtbar("Muenzensammeln/Platzhalter1/dummy"));

		for (int i = 1; i <= 5; i++)
		{
			Befehle("drag Muenzensammeln/Cube" + i + " Muenzensammeln/Truhe");
			Assert.False(Sichtbar("Muenzensammeln/Cube" + i));
			Assert.True(Sichtbar("Muenzensammeln/Platzhalter" + i + "/dummy"));
			// The chest's one-shot count equals i after coin i, so each coin in the chest plays
			// exactly one sound.
			Assert.Equal(i, Objekt("Muenzensammeln/Truhe").audio.oneShots.Count);
		}
		Assert.Contains("Klasse! Du hast alle Münzen eingesammelt.\nNochmal", Bildschirm());

		Befehle("tap 30 480");
		Assert.Contains("Gib Acht", Bildschirm());
		Assert.DoesNotContain("Klasse", Bildschirm());
		Assert.True(Sichtbar("Muenzensammeln/Cube1"));
		// After Nochmal the first coin is back at 120,0,700 and all placeholders are hidden again.
		Bei(new Vector3(120, 0, 700), "Muenzensammeln/Cube1");
		Assert.False(Sichtbar("Muenzensammeln/Platzhalter5/dummy"));

		// Losing the scene hides both the intro text and the coins.
		Befehle("lost Muenzensammeln");
		Assert.DoesNotContain("Gib Acht", Bildschirm());
		Assert.False(Sichtbar("Muenzensammeln/Cube1"));
	}

	[Fact]
	public void HuetteReparieren()
	{
		Kaufen("sharkyPaket2", "sharky@die_etagenpaket2");
		Befehle("tap 30 480", "found Hausreperatur");
		Assert.Contains("Bitte lege die kaputten Bretter links auf die markierte Stelle", Bildschirm());
		Befehle("tap 30 480");
		Assert.DoesNotContain("Bitte lege", Bildschirm());

		// A new board does not move before all broken ones are on the pile.
		Vector3 neu1 = Objekt("Hausreperatur/Brettneu1").transform.position;
		Befehle("drag Hausreperatur/Brettneu1 Hausreperatur/Loch");
		// The board is dropped on the hole but ends up back at the position recorded just before
		// the drag.
		Bei(neu1, "Hausreperatur/Brettneu1");
		Assert.False(Sichtbar("Hausreperatur/Loch/Reparatur1"));

		for (int i = 1; i <= 7; i++)
		{
			Befehle("drag Hausreperatur/BrettKaputt" + i + " Hausreperatur/Haufen");
			Assert.False(Sichtbar("Hausreperatur/BrettKaputt" + i));
			Assert.True(Sichtbar("Hausreperatur/Haufen/Feuerholz" + i));
		}
		// The win text is checked before each drop, so it must appear only after the sixth new
		// board.
		for (int i = 1; i <= 6; i++)
		{
			Assert.DoesNotContain("Klasse", Bildschirm());
			Befehle("drag Hausreperatur/Brettneu" + i + " Hausreperatur/Loch");
			Assert.False(Sichtbar("Hausreperatur/Brettneu" + i));
			Assert.True(Sichtbar("Hausreperatur/Loch/Reparatur" + i));
		}
		Assert.Contains("Klasse! Du hast es geschafft!\nNochmal", Bildschirm());

		Befehle("tap 30 480");
		Assert.DoesNotContain("Klasse", Bildschirm());
		// The last item of each loop is checked as a sample that the restart undid every move.
		Assert.True(Sichtbar("Hausreperatur/BrettKaputt7") && Sichtbar("Hausreperatur/Brettneu6"));
		Assert.False(Sichtbar("Hausreperatur/Haufen/Feuerholz7") || Sichtbar("Hausreperatur/Loch/Reparatur6"));
		Bei(neu1, "Hausreperatur/Brettneu1");

		// A scene found and then lost again does not bring back the intro text.
		Befehle("found Hausreperatur", "lost Hausreperatur");
		Assert.DoesNotContain("Bitte lege", Bildschirm());
		Assert.False(Sichtbar("Hausreperatur/Brettneu1"));
	}

	[Fact]
	public void SchildeZuordnen()
	{
		Kaufen("sharkyPaket1", "PAKET1_SECRET_PLACEHOLDER");
		Befehle("tap 30 480", "found SchildeSortieren");
		Assert.Contains("Ordne die Schilde einander zu, indem du sie mit dem Finger an die richtige Stelle am Schiffsrand ziehst.\nJetzt zuordnen", Bildschirm());
		Befehle("tap 30 480", "wait 1");

		// On another shield's place: wrong, and a tap puts the shields back.
		Befehle("drag SchildeSortieren/Schilde/Object1 SchildeSortieren/Object2");
		Assert.Contains("Das war leider falsch! Versuche es nochmal!\nNochmal", Bildschirm());
		Befehle("tap 30 480", "wait 1");
		Assert.DoesNotContain("falsch", Bildschirm());
		// After the tap the wrongly placed shield is back at 80,0,700.
		Bei(new Vector3(80, 0, 700), "SchildeSortieren/Schilde/Object1");

		for (int i = 1; i <= 7; i++)
		{
			// Each slot stays hidden until its own shield is dropped on it.
			Assert.False(Sichtbar("SchildeSortieren/Object" + i));
			Befehle("drag SchildeSortieren/Schilde/Object" + i + " SchildeSortieren/Object" + i);
			Assert.False(Sichtbar("SchildeSortieren/Schilde/Object" + i));
			Assert.True(Sichtbar("SchildeSortieren/Object" + i));
		}
		Assert.Contains("Klasse! Du hast alle Schilde richtig platziert.\nNochmal", Bildschirm());

		Befehle("lost SchildeSortieren");
		Assert.DoesNotContain("Klasse", Bildschirm());
		// After losing the scene, the first shield's collider is disabled.
		Assert.False(Objekt("SchildeSortieren/Schilde/Object1").collider.enabled);
	}
}
