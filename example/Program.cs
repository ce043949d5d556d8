using System;

// The start: the device with the book's scene, driven by command lines from standard input.
Geraet geraet = new Geraet();
string zeile;
while ((zeile = Console.ReadLine()) != null)
	geraet.Ausfuehren(zeile);
