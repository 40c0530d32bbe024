using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and reads what the stand-in wrote.</summary>
public abstract class EngineTest
{
	protected readonly StringWriter output = new StringWriter();

	protected EngineTest()
	{
		Engine.Reset();
		Console.SetOut(output);
	}

	/// <summary>How many times the stand-in wrote that line.</summary>
	protected int Said(string line) => output.ToString().Split('\n').Count(written => written.Trim() == line);

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(0.02f);
	}

	protected static void Tap(GameObject target, Vector3 screenPosition)
	{
		Engine.Press(target, screenPosition);
		Engine.Release();
		Frames(1);
	}
}
