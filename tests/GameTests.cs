using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void IntroLoadsTitle()
	{
		Host.Scene("intro", () => Host.Add("CiController", "Untagged", new Vector3(0, 0, 0), new CiController()));
		Host.Scene("title", () => { });
		Host.Load("intro");
		Host.Run(1);
		Assert.Equal("title", Host.scene);
	}
}
