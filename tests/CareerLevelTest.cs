/*
 * Plays a career level through its OK button and two timed shots, then checks the completion
 * dialog and saved progress.
 */
using UnityEngine;
using Xunit;

public class CareerLevelTest : SniperLevel
{
	[Fact]
	public void OkThenTwoShotsCompleteTheLevel ()
	{
		BuildLevel();
		Engine.Run(1);
		game.okButtonClicked();
		Engine.Run(1);
		Shoot(prisoners[0]);
		Engine.Run(2.5f);
		Shoot(prisoners[1]);
		Engine.Run(3);
		Assert.True(complete.CompleteDialog.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCompleted"));
	}
}
