/*
 * Checks that an opener component loads only the titleLogos level, and only once 0.2 seconds have
 * passed.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void OpenerLoadsTheTitleLogosAFifthOfASecondIn()
	{
		Host.Layout(() => Obj("opener").AddComponent<opener>());
		Host.Run(0.18f);
		Assert.Empty(Host.loads);
		// 0.18 plus 0.02 reaches the 0.2-second mark.
		Host.Run(0.02f);
		Assert.Equal(new[] { "titleLogos" }, Host.loads);
		Assert.Equal("titleLogos", Application.loadedLevelName);
	}
}
