/*
 * Each test drives the game through a Session: string commands go to the game, Engine.Run advances
 * time, and the checks read text, sprite names and visibility. Every test builds its own Session,
 * so it starts from its own prefs file. Prefs and GameSave fields set before Relaunch are in place
 * when the next launch starts.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void BoxTypesALetterATenthOfASecondAndATapSkipsButNotWithinHalfASecond()
    {
        using var game = new Session();
        game.Do("tap");
        game.Do("tap");
        Play.Press("tap");
        Assert.Equal("아", game.Text("MessageText"));
        Assert.StartsWith("Mouth-Talk", game.Sprite("Mouth"));
        // Press showed one letter and three more come in 0.3s, one per 0.1s, which gives the four
        // characters "아하하 ".
        Engine.Run(0.3f);
        Assert.Equal("아하하 ", game.Text("MessageText"));
        // At 0.3s the line started less than half a second ago, so this tap leaves the text as it
        // is.
        Play.Press("tap");
        Assert.Equal("아하하 ", game.Text("MessageText"));
        Engine.Run(0.2f);
        // At 0.5s the tap is no longer held back and fills in the whole line.
        Play.Press("tap");
        Assert.Equal("아하하 거긴 안 돼", game.Text("MessageText"));
        // One frame after the line is full, the mouth goes back from talking to normal.
        Engine.Run(Engine.FrameTime);
        Assert.Equal("Mouth-Normal", game.Sprite("Mouth"));
    }

    [Fact]
    public void OnlyTheNormalHeadBlinks()
    {
        using var game = new Session();
        game.Do("tap");
        game.Do("tap");
        Assert.Equal("Head-Normal", game.Sprite("Head"));
        Assert.True(BlinksWithin(game, 5f));
        game.Do("tap");
        Assert.Equal("Head-Smile", game.Sprite("Head"));
        Assert.False(BlinksWithin(game, 5f));
    }

    /// <summary>
    /// Runs 0.2s first, then steps one frame at a time for up to the given seconds, and stops at
    /// the first frame where the blink image is closed.
    /// </summary>
    private static bool BlinksWithin(Session game, float seconds)
    {
        Engine.Run(0.2f);
        for (float time = 0; time < seconds; time += Engine.FrameTime)
        {
            Engine.Run(Engine.FrameTime);
            if (game.Sprite("Blink") == "Blink-Closed")
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void OptionShopAndHeartWaitTillNothingElseIsOpen()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        GameSave.LovePointEvent = true;
        game.Relaunch();

        // While the shop is open, option and heart do nothing, and closing the shop clears the way
        // for the next block.
        game.Do("shop");
        game.Do("option");
        game.Do("heart");
        Assert.False(game.Shows("Option"));
        Assert.False(game.Shows("MessageBox"));
        game.Do("close shop");

        // The tap leaves a message up, so the three buttons are ignored and the line stays "...".
        game.Do("tap");
        game.Do("option");
        game.Do("shop");
        game.Do("heart");
        Assert.False(game.Shows("Option") || game.Shows("Shop"));
        Assert.Equal("...", game.Text("MessageText"));
        game.Do("tap");

        // LockUI blocks all three buttons, and GameMode blocks option and shop.
        GameSystem.Instance.LockUI = true;
        game.Do("option");
        game.Do("shop");
        game.Do("heart");
        Assert.False(game.Shows("Option") || game.Shows("Shop") || game.Shows("MessageBox"));
        GameSystem.Instance.LockUI = false;

        GameSystem.Instance.GameMode = true;
        game.Do("option");
        game.Do("shop");
        Assert.False(game.Shows("Option") || game.Shows("Shop"));
        GameSystem.Instance.GameMode = false;

        // With every blocker cleared, option opens again.
        game.Do("option");
        Assert.True(game.Shows("Option"));
    }

    [Fact]
    public void OnlyTheirOwnButtonsActUnderTheDialogueLayerAndTheBuyWarning()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        GameSave.LovePointEvent = true;
        game.Relaunch();
        game.Do("heart");
        game.Do("wait 3");
        game.Do("heart");
        // The heart has started a dialogue, so option stays shut and only taps move it on.
        game.Do("option");
        Assert.Equal("뭐야 뭐야 또 안 해주니까 많이 불편한가 봐?", game.Text("MessageText"));
        Assert.False(game.Shows("Option"));
        game.Do("tap");
        Assert.Equal("알았어 알았어 결국 내가 또 나서야겠네", game.Line());
        game.Do("tap");
        Assert.False(game.Shows("MessageUI"));

        game.Do("shop");
        game.Do("buy maid");
        game.Do("close shop");
        // After buying and closing, the tap opens no message box and the shop stays open until
        // "no" and "ok" are pressed.
        game.Do("tap");
        Assert.True(game.Shows("Shop"));
        Assert.False(game.Shows("MessageBox"));
        game.Do("no");
        game.Do("ok");
        game.Do("close shop");
        Assert.False(game.Shows("Shop"));
    }

    [Fact]
    public void AChoiceLeftUpComesBackAtTheFirstTapAfterARelaunch()
    {
        using var game = new Session();
        // The saved script is relaunched and tapped until a choice shows; it is then left
        // unanswered across the relaunch.
        game.Resume("ThirdText");
        game.TapUntil(() => game.Shows("Case1"));
        game.Relaunch();
        game.Do("tap");
        Assert.Equal("츤데레", game.Text("Case2Text"));
        game.Do("2");
        Assert.Equal("흥... 딱히 널 위해서 만든 건 아니니까!", game.Line());

        game.Resume("FirstText");
        game.TapUntil(() => game.Shows("OptionUI"));
        game.TapUntil(() => !game.Shows("MessageBox"));
        // Caps the chest presses at 60 so the loop ends even if the black screen never appears.
        for (int i = 0; i < 60 && !game.Shows("BlackScreen"); i++)
        {
            game.Do("chest");
        }
        game.Relaunch();
        game.Do("chest");
        Assert.Equal("돌아가기", game.Text("Case1Text"));
        game.Do("1");
        Assert.Equal("와 돌아왔구나 감옥생활은 좀 어땠어?", game.Line());
    }

    [Fact]
    public void CreditKeepsANameOfTenLetters()
    {
        using var game = new Session();
        // A ten-letter name must appear whole after "Credit - ".
        GameSave.Name = "가나다라마바사아자차";
        PlayerPrefs.SetInt("YouMustSeeSpecial", 1);
        game.Relaunch();
        Assert.Equal("Credit - 가나다라마바사아자차", game.Text("CreditText"));
    }
}
