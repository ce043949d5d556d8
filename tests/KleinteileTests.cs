/*
 * Tests for smaller features: saving and sharing a screenshot, the prompt on a page without a
 * game, loading the game scene once, the ship's textures and its turning, the viewport camera and
 * a particle switch. Each test sends text commands through the inherited Befehle and then checks
 * Log(), the texts from Bildschirm() or objects found with Objekt().
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class KleinteileTests : Buch
{
	/// <summary>
	/// Gives the newest file in the folder that matches the pattern and was written at or after
	/// seit, or null when the folder is missing or no file qualifies; a null path then makes
	/// File.ReadAllBytes throw, which fails the test.
	/// </summary>
	static string Neueste(string ordner, string muster, DateTime seit)
	{
		return Directory.Exists(ordner) ? Directory.GetFiles(ordner, muster).Where(f => File.GetLastWriteTime(f) >= seit).OrderBy(File.GetLastWriteTime).LastOrDefault() : null;
	}

	[Fact]
	public void BildschirmfotoSichernUndTeilen()
	{
		// Set one second back so that a file stamped just before DateTime.Now still passes the
		// seit filter in Neueste.
		DateTime start = DateTime.Now.AddSeconds(-1);
		string ordner = Application.persistentDataPath;
		Befehle("tap 320 40");
		// The toast must not come at once; it appears only after the 1.1 second wait.
		Assert.DoesNotContain("Gesichert", Log());
		Befehle("wait 1.1");
		Assert.Contains("toast Gesichert", Log());
		byte[] png = File.ReadAllBytes(Neueste(ordner, "*Sharky.png", start));
		Assert.Equal(new byte[] { 0, 0, 2, 128, 0, 0, 3, 192 }, png.Skip(16).Take(8));
		Assert.NotNull(Neueste(Path.Combine(ordner, "Gallery"), "*Sharky.png", start));

		// Answering Nein and waiting seven seconds must start no upload; only Ja leads to the
		// progress text.
		Befehle("alert Nein", "wait 7");
		Assert.DoesNotContain("progress", Log());
		Befehle("alert Ja");
		Assert.Contains("progress Posting: Poste Bild\ntoast Logging in to Facebook", Log().Replace("\r", ""));
		// Posting succeeds later than 5.5 seconds but within 6.1 seconds of Ja, and the outbox
		// file must equal the saved screenshot byte for byte.
		Befehle("wait 5.5");
		Assert.DoesNotContain("Erfolgreich", Log());
		Befehle("wait 0.6");
		Assert.Contains("toast Erfolgreich", Log());
		Assert.Equal(png, File.ReadAllBytes(Neueste(Path.Combine(ordner, "Outbox"), "*.png", start)));
	}

	[Fact]
	public void SeiteOhneSpielBittetUmDieNaechste()
	{
		Befehle("tap 30 480", "found Seite");
		Assert.Contains("Bitte scanne die nächste Seite!\nWeiter", Bildschirm());
		Befehle("tap 30 480");
		Assert.DoesNotContain("Bitte scanne", Bildschirm());
		Befehle("lost Seite", "found Seite", "lost Seite");
		Assert.DoesNotContain("Bitte scanne", Bildschirm());
	}

	[Fact]
	public void NeueSzeneLaedtDasSpielEinmal()
	{
		Befehle("found NeueSzene", "wait 1");
		Assert.Single(Log().Split('\n'), l => l.Trim() == "load level SharkyGameStandAlone");
		Assert.Equal("SharkyGameStandAlone", Application.loadedLevelName);
	}

	[Fact]
	public void SchiffBekommtDieKleinenTexturen()
	{
		Material material = Objekt("Einleger/Schiff").renderer.material;
		TexChange tex = Objekt("Einleger/Schiff").GetComponent<TexChange>();
		Assert.Equal("Mobile/Bumped Specular", material.shader.name);
		Assert.Same(tex.texture_low, material.GetTexture("_MainTex"));
		Assert.Same(tex.texture_low_bump, material.GetTexture("_BumpMap"));
	}

	[Fact]
	public void SchiffDrehtSichNurUnterDemFinger()
	{
		Befehle("found Einleger", "drag 500,700 510,700 0.2");
		Transform schiff = Objekt("Einleger/Schiff").transform;
		Assert.True(schiff.rotation == Quaternion.identity);
		Befehle("drag Einleger/Schiff 330,300 0.2");
		Assert.True(schiff.rotation == Quaternion.Euler(0, 5, 0));
	}

	[Fact]
	public void ViewportFolgtSeinenEcken()
	{
		Camera kamera = Objekt("ViewportCamera").camera;
		Assert.True(kamera.rect == new Rect(100f / 640, 200f / 960, 440f / 640, 600f / 960));
		Assert.Equal(600f / 960, kamera.orthographicSize, 5);
	}

	[Fact]
	public void FunkenSpruehenSolangeDerSchalterAnIst()
	{
		Objekt("Seite/Modell").GetComponent<StartParticle>().startParticle = true;
		Befehle("wait 0.1");
		Assert.Equal(45, Objekt("Seite/Funken").particleSystem.particleCount);
	}
}
