using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's device with the book's scene and sends it command lines, as a person would.
public abstract class Buch : IDisposable
{
	readonly TextWriter vorher = Console.Out;
	readonly StringWriter log = new StringWriter();
	protected readonly Geraet geraet;

	protected Buch()
	{
		Console.SetOut(log);
		geraet = new Geraet();
	}

	public void Dispose() { Console.SetOut(vorher); }

	protected void Befehle(params string[] zeilen)
	{
		foreach (string zeile in zeilen) geraet.Ausfuehren(zeile);
	}

	// What the scripts logged and the device printed since the last call.
	protected string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	protected string Bildschirm() { return string.Join("\n", geraet.Bildschirm()); }

	// The purchase check: only a test's own call marks a package as bought.
	protected static void Kaufen(string paket, string geheimnis) { PlayerPrefs.SetString(paket, Md5.Md5Sum(geheimnis)); }

	protected static GameObject Objekt(string pfad) { return GameObject.Find(pfad); }
	protected static void Bei(Vector3 erwartet, string pfad)
	{
		Vector3 ist = Objekt(pfad).transform.position;
		Assert.True(Vector3.Distance(erwartet, ist) < 0.01f, pfad + " is at " + ist + ", not at " + erwartet);
	}

	protected static bool Sichtbar(string pfad) { return Objekt(pfad).renderer.enabled; }
}
