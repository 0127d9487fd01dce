using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CutSceneTests
{
	[Fact]
	public void QueuedCutScenesPlayOneAtATimeInTheOrderAdded()
	{
		World.Reset();
		GameObject go = new GameObject("CutScenes");
		go.AddComponent<EmptyCutScene>();
		CutSceneManager manager = go.AddComponent<CutSceneManager>();
		HoldTimeCutScene first = new GameObject("first").AddComponent<HoldTimeCutScene>();
		HoldTimeCutScene second = new GameObject("second").AddComponent<HoldTimeCutScene>();
		first.holdTime = 0.1f;
		second.holdTime = 0.1f;
		Application.RunFrame(0.05f);

		manager.addCutScene(first);
		manager.addCutScene(second);
		List<CutScene> played = new List<CutScene>();
		for (int i = 0; i < 20 && manager.scenesAvailableToShow; i++)
		{
			manager.CutSceneManagerUpdate();
			if (manager.activeCutScene != null && !played.Contains(manager.activeCutScene)) played.Add(manager.activeCutScene);
			Assert.False(second.hasShownCutScene && !first.hasShownCutScene);
			Application.RunFrame(0.05f);
		}

		Assert.Equal(new CutScene[] { first, second }, played.FindAll(c => c != EmptyCutScene.instance));
		Assert.True(first.hasShownCutScene && second.hasShownCutScene);
		Assert.False(manager.scenesAvailableToShow);
	}
}
