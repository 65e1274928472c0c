/*
 * Writes the PDF from ExampleLogic.Test to the first argument's path, or artikelklacht.pdf.
 */
using SyncfusionTest.Logic;
using System;
using System.IO;

string path = args.Length > 0 ? args[0] : "artikelklacht.pdf";
using (FileStream file = File.Create(path))
    new ExampleLogic().Test().CopyTo(file);
Console.WriteLine($"Wrote {Path.GetFullPath(path)}");
