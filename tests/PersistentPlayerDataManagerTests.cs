using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PersistentPlayerDataManagerTests
{
	static PersistentPlayerDataManager NewManager()
	{
		PersistentPlayerDataManager manager = new GameObject("data").AddComponent<PersistentPlayerDataManager>();
		manager.LoadData();
		return manager;
	}

	[Fact]
	public void SavedValuesSurviveARestartAndRecordsKeepTheBest()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
		Engine.Reset();
		PersistentPlayerDataManager manager = NewManager();
		manager.AddMoonShineCash(120);
		manager.SetMusicLevel(0.75f);
		manager.SetHighestScore(500);
		manager.SetHighestScore(300);
		manager.SetLongestRun(90);
		manager.SetObjective(ParameterType.Objective7);

		PersistentPlayerDataManager restarted = NewManager();
		Assert.Equal(120, restarted.GetMoonShineCash());
		Assert.Equal(0.75f, restarted.GetMusicLevel());
		Assert.Equal(500, restarted.GetHighestScore());
		Assert.Equal(90, restarted.GetLongestRun());
		Assert.True(restarted.GetObjective(ParameterType.Objective7));
		Assert.False(restarted.GetObjective(ParameterType.Objective8));
	}
}
