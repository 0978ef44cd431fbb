using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and the game's start values, and drives the game through
/// the host's command reader, as the README's sessions do.
/// </summary>
public abstract class GameTest
{
	protected readonly Host host = new Host();

	protected GameTest()
	{
		Engine.Reset();
		Global.loadDefluatValue();
		Global.totEnemy = Global.checkPoint = Global.gameCash = Global.gunIndex = 0;
		CharacterEnemyAI.isCheckPointsClear = waypoint.isNextPointActive = false;
	}

	/// <summary>Runs host commands, one a line, and returns what they printed.</summary>
	protected string Run(string commands)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string line in commands.Split('\n')) host.Run(line); }
		finally { Console.SetOut(old); }
		return output.ToString().Replace("\r", "");
	}

	protected static GameObject Find(string name) { return Engine.Scene.Find(o => o.name == name); }
}
