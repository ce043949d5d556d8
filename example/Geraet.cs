/*
 * Builds the scene and plays it from text commands, printing the screen's text whenever it
 * changes. The constructor sizes the screen to 640 by 960, builds the scene, runs a frame, marks
 * every page NOT_FOUND and runs one more frame before the first print. Ausfuehren turns each
 * command into page status changes, one-frame touches, waits or an alert answer, all driven
 * through PlayerLoop. Times count as 30 frames a second, and a point is either screen numbers or
 * an object path seen through the main camera.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The device that Unity would be: it builds the book's scene, runs its frames and takes the commands of a
// person with the phone: found, lost, tap, drag, wait and alert, one a line.
public class Geraet
{
	/// <summary>
	/// The screen text printed last, so Zeigen prints only changes.
	/// </summary>
	string gezeigt = "";

	public Geraet()
	{
		PlayerLoop.Reset();
		Screen.width = 640;
		Screen.height = 960;
		Szene.Aufbauen();
		PlayerLoop.Frame();
		// The camera sees no page yet.
		foreach (TrackableBehaviour seite in Seiten())
			seite.SetStatus(TrackableBehaviour.Status.NOT_FOUND);
		PlayerLoop.Frame();
		Zeigen();
	}

	static IEnumerable<TrackableBehaviour> Seiten()
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(TrackableBehaviour)).Cast<TrackableBehaviour>();
	}

	// The texts on the screen now: each label on one line, a button as [text] with the point to tap.
	public List<string> Bildschirm()
	{
		// A button's point is the centre of its rect with y turned to count from the bottom: a
		// rect at 100, 50 sized 200 by 60 gives 200 880 on the 960-high screen. A label's runs of
		// whitespace collapse to single spaces so it fits one line.
		return PlayerLoop.screen.Select(e => e.button
			? "[" + e.text + "] at " + (int)(e.rect.x + e.rect.width / 2) + " " + (int)(Screen.height - e.rect.y - e.rect.height / 2)
			: string.Join(" ", e.text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))).ToList();
	}

	void Zeigen()
	{
		string jetzt = string.Join("\n", Bildschirm());
		if (jetzt == gezeigt) return;
		gezeigt = jetzt;
		Console.WriteLine(jetzt.Length == 0 ? "screen: nothing" : "screen:\n  " + jetzt.Replace("\n", "\n  "));
	}

	public void Ausfuehren(string zeile)
	{
		// Splits on any whitespace; a blank line runs no frame and prints nothing.
		string[] w = zeile.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if ((w[0] == "found" || w[0] == "lost") && w.Length == 2)
		{
			TrackableBehaviour seite = Seiten().FirstOrDefault(t => t.TrackableName == w[1]);
			if (seite == null) { Console.WriteLine("no page " + w[1]); return; }
			seite.SetStatus(w[0] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
			PlayerLoop.Frame();
		}
		else if (w[0] == "tap" && (w.Length == 2 || w.Length == 3))
		{
			// tap X Y is joined to X,Y; a single word may be X,Y or an object path.
			Vector2? p = Punkt(w.Length == 3 ? w[1] + "," + w[2] : w[1]);
			if (p == null) return;
			Finger(TouchPhase.Began, p.Value, new Vector2(0, 0));
			Finger(TouchPhase.Ended, p.Value, new Vector2(0, 0));
		}
		else if (w[0] == "drag" && (w.Length == 3 || w.Length == 4))
		{
			Vector2? von = Punkt(w[1]), nach = Punkt(w[2]);
			if (von == null || nach == null) return;
			// Seconds become steps, at least one: drag 100,100 400,100 0.5 makes 15 moves of 20
			// pixels each, between the Began and Ended frames.
			int schritte = Math.Max(1, Frames(w.Length == 4 ? w[3] : "1"));
			Vector2 schritt = (nach.Value - von.Value) * (1f / schritte);
			Finger(TouchPhase.Began, von.Value, new Vector2(0, 0));
			for (int i = 1; i <= schritte; i++)
				Finger(TouchPhase.Moved, von.Value + schritt * i, schritt);
			Finger(TouchPhase.Ended, nach.Value, new Vector2(0, 0));
		}
		else if (w[0] == "wait" && w.Length == 2)
		{
			// wait 2 runs 60 frames; a time that rounds to zero or below runs none.
			for (int i = Frames(w[1]); i > 0; i--) PlayerLoop.Frame();
		}
		else if (w[0] == "alert" && w.Length == 2)
		{
			EtceteraAndroidManager.alertButtonClicked(w[1]);
			PlayerLoop.Frame();
		}
		else
		{
			Console.WriteLine("unknown command: " + zeile);
			return;
		}
		Zeigen();
	}

	static int Frames(string sekunden)
	{
		// The invariant culture makes 0.5 parse on any system; a word that is no number throws out
		// of Ausfuehren.
		return (int)Math.Round(float.Parse(sekunden, CultureInfo.InvariantCulture) * 30);
	}

	static void Finger(TouchPhase phase, Vector2 punkt, Vector2 delta)
	{
		// The touch lasts exactly one frame and is cleared again.
		PlayerLoop.touches = new[] { new Touch { fingerId = 0, phase = phase, position = punkt, deltaPosition = delta } };
		PlayerLoop.Frame();
		PlayerLoop.touches = new Touch[0];
	}

	// "X,Y" on the screen, or the path of an object (Page/Child/...): the screen point over it.
	static Vector2? Punkt(string wort)
	{
		string[] xy = wort.Split(',');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return new Vector2(x, y);
		Transform t = Suchen(UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(r => r.parent == null), wort.Split('/'), 0);
		if (t == null) { Console.WriteLine("no object " + wort); return null; }
		// The ARCamera, created first, has x and z of zero, so an object at world (320, 0, 300)
		// maps to screen point 320, 300.
		Vector3 s = Camera.main.WorldToScreenPoint(t.position);
		return new Vector2(s.x, s.y);
	}

	static Transform Suchen(IEnumerable<Transform> kandidaten, string[] pfad, int i)
	{
		// Tries every object of the right name and backtracks when the rest of the path fails, so
		// repeated names resolve to the first full match; roots are active objects only, children
		// are taken active or not.
		foreach (Transform t in kandidaten.Where(k => k.name == pfad[i]))
		{
			Transform gefunden = i == pfad.Length - 1 ? t : Suchen(Enumerable.Range(0, t.childCount).Select(t.GetChild), pfad, i + 1);
			if (gefunden != null) return gefunden;
		}
		return null;
	}
}
