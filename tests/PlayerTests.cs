/*
 * Drives the Player from the main menu into the first level with typed commands, then checks the
 * printed output.
 */
using System;
using System.IO;
using Xunit;

public class PlayerTests : PlayerTest
{
    [Fact]
    public void ThePlayerTakesTypedCommandsFromTheMenuIntoLevelOne()
    {
        Load("MainMenu");
        // A fresh writer keeps Load's output out, so only what Program.Run prints is checked.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader("click MainMenuScriptNew.PlayButtonClicked\nclick BusSelectionScriptNew.SelectButtonClicked\n"
            + "click LevelSelectionScript.LevelButtonClicked 0\nclick ObjectiveDialogScript.OkButtonClicked\nwait 3\nshow TimeText\nshow LevelText\nquit\nshow TimeText\n"));
        string printed = output.ToString();
        Assert.Contains("Scene Level1 loaded", printed);
        Assert.Contains("TimeText at (0.0, 0.0, 0.0) turned (0.0, 0.0, 0.0) | Text \"1 : 56\"", printed);
        Assert.Contains("Text \"Level 1\"", printed);
        Assert.DoesNotContain("Exception", printed);
        // Two pieces means TimeText appears exactly once, so the show after quit must print
        // nothing.
        Assert.Equal(2, printed.Split("TimeText").Length);
    }
}
