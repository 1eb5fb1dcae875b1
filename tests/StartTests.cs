using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroMovesOnToTheMainMenuAfterItsTimer()
    {
        using (var run = new Run("intro"))
        {
            run.Do("seconds 4.5");
            Assert.Equal("intro", run.Scene);
            run.Do("seconds 2");
            Assert.Contains("opening_scene_main_menu", run.Printed);
        }
    }
}
