/*
 * Gives each test a fresh program with console output captured, lets it send commands and get back
 * only their new output, and reads state from named UI objects. Tests run one at a time because
 * the console is shared.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program afresh for each test and types its commands, keeping what it prints.
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		// Redirecting before Start also captures startup output.
		Console.SetOut(output);
		Program.Start();
	}

	protected string Run(params string[] commands)
	{
		// Marks where this batch begins, so earlier output is left out.
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
			Program.Run(command);
		return output.ToString().Substring(start);
	}

	protected static GameObject Object(string name) { return Program.Object(name); }
	protected static string Text(string name) { return Object(name).GetComponent<Text>().text; }
	protected static bool Active(string name) { return Object(name).activeSelf; }
	protected static string Sprite(string name) { return Object(name).GetComponent<Image>().sprite.name; }
	protected static float Value(string name) { return Object(name).GetComponent<Slider>().value; }
}
