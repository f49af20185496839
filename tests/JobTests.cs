/*
 * Each test builds a Session, seeds saved values through PlayerPrefs or GameSave where it needs a
 * starting state, and drives the game with typed commands, tap loops and Resume. It then checks
 * which objects show, their sprites and texts, the scene name and saved values. Relaunch shows
 * what survives a restart: a test writes a value, relaunches and reads it back in a newly loaded
 * scene. Paid purchases come from a PaidStore handed straight to IAPManager.OnInitialized, because
 * the stub store declines every purchase.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One test a job of JOBS.md, driven through play/'s scenes and typed commands.
public class JobTests
{
    [Fact]
    public void Launch()
    {
        using var game = new Session();
        Assert.Equal("Main", Engine.Scene);
        Assert.Equal("Body-School", game.Sprite("Body"));

        // LovePoint written straight into PlayerPrefs while Init is 0 is expected to be reset to 0
        // by the launch. A value set through GameSave, by contrast, must still be there after the
        // next relaunch.
        PlayerPrefs.SetInt("LovePoint", 50);
        PlayerPrefs.SetInt("Init", 0);
        game.Relaunch();
        Assert.Equal(0, GameSave.LovePoint);
        GameSave.LovePoint = 50;
        game.Relaunch();
        Assert.Equal(50, GameSave.LovePoint);

        // With YouMustSeeSpecial set, a launch opens Credit. The flag is cleared before RetryCount
        // is set to 2, so it cannot decide the scene when the launch is expected to open Retry.
        PlayerPrefs.SetInt("YouMustSeeSpecial", 1);
        game.Relaunch();
        Assert.Equal("Credit", Engine.Scene);

        PlayerPrefs.SetInt("YouMustSeeSpecial", 0);
        PlayerPrefs.SetInt("RetryCount", 2);
        game.Relaunch();
        Assert.Equal("Retry", Engine.Scene);
    }

    [Fact]
    public void StoryByTapping()
    {
        using var game = new Session();
        // The first tap shows an ellipsis line and the second closes the message box. The third
        // brings the first spoken line together with the smiling head.
        game.Do("tap");
        Assert.Equal("...", game.Text("MessageText"));
        game.Do("tap");
        Assert.False(game.Shows("MessageBox"));
        game.Do("tap");
        Assert.Equal("아하하 거긴 안 돼", game.Text("MessageText"));
        Assert.Equal("Head-Smile", game.Sprite("Head"));

        // The loop answers whatever the screen asks for: choice 1 when Case1 shows, a name when
        // NameInput shows, and a tap otherwise. It stops when Case1 offers the credits option.
        // Each change of ScriptName is appended, so the list records the chain of scripts in
        // order.
        var parts = new List<string> { "FirstText" };
        while (!(game.Shows("Case1") && game.Text("Case1Text") == "크레딧"))
        {
            game.Do(game.Shows("Case1") ? "1" : game.Shows("NameInput") ? "name 철수" : "tap");
            if (parts[^1] != GameSystem.Instance.ScriptName)
            {
                parts.Add(GameSystem.Instance.ScriptName);
            }
        }
        // Picking the first option at every choice must pass through exactly these scripts in this
        // order.
        Assert.Equal(new[] { "FirstText", "SecondText", "ThirdText", "ThirdText_1", "FourthText", "FourthText_1", "FiftText", "SixthText", "EighthText" }, parts);
    }

    [Fact]
    public void Choices()
    {
        using var game = new Session();
        // Resume starts at a named script, so the test does not have to tap through the earlier
        // story.
        game.Resume("ThirdText");
        game.TapUntil(() => game.Shows("Case1"));
        Assert.Equal(new[] { "얀데레", "츤데레", "쿨데레" }, new[] { game.Text("Case1Text"), game.Text("Case2Text"), game.Text("Case3Text") });
        // Option 2 records the middle type under the Type-Selector key and branches to
        // ThirdText_2. Tapping on from there reaches the cookie special image.
        game.Do("2");
        Assert.Equal("츤데레", GameSystem.Instance.GetSelect("Type-Selector"));
        Assert.Equal("ThirdText_2", GameSystem.Instance.ScriptName);
        game.TapUntil(() => game.Shows("Special"));
        Assert.Equal("Special-Cookie", game.Sprite("Special"));

        // The next choice offers only two options, and option 2 branches to FourthText_2.
        game.TapUntil(() => game.Shows("Case1"));
        Assert.False(game.Shows("Case3"));
        Assert.Equal("아니", game.Text("Case2Text"));
        game.Do("2");
        Assert.Equal("FourthText_2", GameSystem.Instance.ScriptName);

        // From EighthText, option 2 at the first choice leads through the expected line, and
        // option 1 at the following choice opens the Credit scene.
        game.Resume("EighthText");
        game.TapUntil(() => game.Shows("Case1"));
        game.Do("2");
        game.TapUntilLine("니가 내 곁에 있는 것만으로도 너무나도 행복해...", 3);
        game.TapUntil(() => game.Shows("Case1"));
        game.Do("1");
        Assert.Equal("Credit", Engine.Scene);
    }

    [Fact]
    public void SaveAndResume()
    {
        using var game = new Session();
        // Tapping until the option bar appears, and then until the message box closes, leaves the
        // game idle, so that chest presses give reactions instead of moving the dialogue on.
        game.TapUntil(() => game.Shows("OptionUI"));
        game.TapUntil(() => !game.Shows("MessageBox"));
        for (int i = 0; i < 3; i++)
        {
            game.Do("chest");
        }
        Assert.Equal("뭐 만지라고 만들어 놨으니까 흔들리긴 하지만 말이야", game.Line());
        // After the relaunch the first chest press shows no text at all. The second press gives a
        // line other than the one reached by the three presses before the restart.
        game.Relaunch();
        game.Do("chest");
        Assert.Equal(string.Empty, game.Text("MessageText"));
        game.Do("chest");
        Assert.Equal("지금 말이야 이 화면 밖으로 고개 좀 돌리고 거울 한 번 봐봐", game.Line());

        // A relaunch partway through FiftText must come back in that same script. The tap loop
        // then waits for the first non-empty message and checks which line it is.
        game.Resume("FiftText");
        game.TapUntilLine("더 이상 너랑 떠들만한 얘기가 없다");
        game.Relaunch();
        Assert.Equal("FiftText", GameSystem.Instance.ScriptName);
        game.TapUntil(() => game.Text("MessageText") != string.Empty);
        Assert.Equal("어쩔 수 없지 이쯤 됐으면 엔딩으로 넘어가야지", game.Line());
    }

    [Fact]
    public void LovePoints()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        GameSave.LovePoint = 80;
        game.Resume("SecondText", 2);
        int last = GameSave.LovePoint;
        // Every tap checks that the LovePoint label matches the saved value and that the points
        // changed by 0, 3 or 4. When the points cross 100, they must land 3 or 4 above 100
        // instead: from 98, a tap may give 103 or 104, which the second clause accepts.
        game.TapUntil(() =>
        {
            Assert.Equal(GameSave.LovePoint.ToString(), game.Text("LovePoint"));
            Assert.True(GameSave.LovePoint - last is 0 or 3 or 4 || last < 100 && GameSave.LovePoint - 100 is 3 or 4, $"{last} -> {GameSave.LovePoint}");
            last = GameSave.LovePoint;
            return GameSystem.Instance.ScriptName == "ThirdText";
        });
        // By the time ThirdText is reached, the points must be above 100.
        Assert.True(last > 100);

        game.Resume("FiftText");
        last = GameSave.LovePoint;
        // In FiftText each tap adds 0 or 30 to 49 points, with the same crossing rule at 1000:
        // from 990, a tap may land anywhere from 1030 to 1049.
        game.TapUntil(() =>
        {
            Assert.True(GameSave.LovePoint - last is 0 or (>= 30 and < 50) || last < 1000 && GameSave.LovePoint - 1000 is >= 30 and < 50, $"{last} -> {GameSave.LovePoint}");
            last = GameSave.LovePoint;
            return GameSystem.Instance.ScriptName == "SixthText";
        });
        Assert.True(last > 1000);
    }

    [Fact]
    public void Heart()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        game.Resume("SixthText");
        // Pressing heart during SixthText closes the message box, and the next tap sets
        // LovePointEvent.
        game.Do("heart");
        Assert.False(game.Shows("MessageBox"));
        game.Do("tap");
        Assert.True(GameSave.LovePointEvent);
        game.TapUntil(() => !game.Shows("MessageBox"));

        // A second heart press shows the Head-Silmang head. Once LovePoint is exactly 1000,
        // LovePointEvent must be cleared again.
        game.Do("heart");
        Assert.Equal("Head-Silmang", game.Sprite("Head"));
        game.TapUntil(() => GameSave.LovePoint == 1000);
        Assert.False(GameSave.LovePointEvent);
    }

    [Fact]
    public void Chest()
    {
        using var game = new Session();
        // A chest press at the very start leaves the first ellipsis line showing.
        game.Do("chest");
        Assert.Equal("...", game.Text("MessageText"));
        game.TapUntil(() => game.Shows("OptionUI"));
        game.TapUntil(() => !game.Shows("MessageBox"));

        Play.Press("chest");
        Assert.Equal("Body-School-Touch", game.Sprite("Body"));
        Assert.Equal("뭐야 뭐 하는 거야", game.Line());
        Assert.Equal("Head-Huck", game.Sprite("Head"));
        // The test makes at most 60 chest presses and stops once BlackScreen shows. That screen
        // must offer a single return option, and choosing it removes the black screen.
        for (int i = 0; i < 60 && !game.Shows("BlackScreen"); i++)
        {
            game.Do("chest");
        }
        Assert.Equal("돌아가기", game.Text("Case1Text"));
        Assert.False(game.Shows("Case2"));
        game.Do("1");
        Assert.False(game.Shows("BlackScreen"));
        // At most 20 further presses must leave SubMessageSystem disabled. The bound makes a loop
        // that never ends fail the assertion instead of hanging the test.
        for (int i = 0; i < 20 && SubMessageSystem.Instance.Enable; i++)
        {
            game.Do("chest");
        }
        Assert.False(SubMessageSystem.Instance.Enable);

        // After the SixthText farewell line, the chest reaction changes to a different line.
        game.Resume("SixthText");
        game.TapUntilLine("하.. 정말 내가 졌다... 그럼... 이만......");
        game.TapUntil(() => !game.Shows("MessageBox"));
        game.Do("chest");
        Assert.Equal("으응... 그러지 말아주세요...", game.Line());

        // With NotingMode set before a relaunch, a chest press gives the noting-mode line.
        GameSave.NotingMode = true;
        game.Relaunch();
        game.Do("chest");
        Assert.Equal("ㅋㅋ 지가 없애고 만지고 있네 싸이코패스인가 ㅋㅋㅋ", game.Line());
    }

    [Fact]
    public void OptionWindow()
    {
        using var game = new Session();
        // The option bar is hidden at first and appears during the opening dialogue. After a
        // relaunch it shows straight away, so having reached it is kept across launches.
        Assert.False(game.Shows("OptionUI"));
        game.TapUntil(() => game.Shows("OptionUI"));
        game.TapUntil(() => !game.Shows("MessageBox"));
        game.Do("option");
        Assert.True(game.Shows("Option"));
        game.Do("close option");
        Assert.False(game.Shows("Option"));
        game.Relaunch();
        Assert.True(game.Shows("OptionUI"));
    }

    [Fact]
    public void NotingMode()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        game.Relaunch();
        // The noting toggle is pressed three times, turning it on, off and on again, each with its
        // own line. The last state survives a relaunch, which the noting body and the Toggle-On
        // sprite confirm.
        game.Do("option");
        game.Do("noting");
        Assert.True(GameSave.NotingMode);
        Assert.Equal("Body-School-Noting", game.Sprite("Body"));
        Assert.Equal("이런 세상에 미친 이 악마 같은 녀석", game.Line());
        game.TapUntil(() => !game.Shows("MessageBox"));

        game.Do("option");
        game.Do("noting");
        Assert.Equal("Body-School", game.Sprite("Body"));
        Assert.Equal("잘했어 넌 올바른 선택을 한 거야", game.Line());
        game.TapUntil(() => !game.Shows("MessageBox"));

        game.Do("option");
        game.Do("noting");
        Assert.Equal("하... 진짜..", game.Line());
        game.Relaunch();
        Assert.Equal("Body-School-Noting", game.Sprite("Body"));
        game.Do("option");
        Assert.Equal("Toggle-On", game.Sprite("Noting"));
    }

    [Fact]
    public void Background()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        game.Relaunch();
        game.Do("option");
        // The chosen background is kept across a relaunch and can be set back to the default one.
        game.Do("bg sakura");
        Assert.Equal("BG-Sakura", game.Sprite("Background"));
        game.Relaunch();
        Assert.Equal("BG-Sakura", game.Sprite("Background"));
        game.Do("option");
        game.Do("bg default");
        Assert.Equal("BG-Default", game.Sprite("Background"));
    }

    [Fact]
    public void ShopAndBuying()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        game.Relaunch();
        game.Do("shop");
        // Buying asks for confirmation three times with three different warnings. The third yes
        // closes the warning, but because the stub store declines payment, the maid dress still
        // shows as buyable and not as usable.
        game.Do("buy maid");
        var warnings = new List<string> { game.Text("WarnText") };
        game.Do("yes");
        warnings.Add(game.Text("WarnText"));
        game.Do("yes");
        warnings.Add(game.Text("WarnText"));
        Assert.Equal(3, new HashSet<string>(warnings).Count);
        game.Do("yes");
        Assert.False(game.Shows("BuyWarnning"));
        Assert.True(game.Shows("Maid-Buy"));
        Assert.False(game.Shows("Maid-Use"));

        // Answering no gives one closing message with no yes button, and ok closes it.
        game.Do("buy maid");
        game.Do("no");
        Assert.Equal("당신은 현명한 선택을 하신 거예요 잘 하셨어요", game.Text("WarnText"));
        Assert.False(game.Shows("Yes"));
        game.Do("ok");
        Assert.False(game.Shows("BuyWarnning"));

        var iap = game.Get<IAPManager>();
        // After OnInitialized with this store, the restore command must not ask the store for any
        // extension.
        var store = new PaidStore(iap, false);
        iap.OnInitialized(store, store);
        game.Do("restore");
        Assert.False(store.AskedForExtension);
        // Once payment goes through, the same three confirmations close the shop and show the
        // Head-Silmang head. Afterwards the shop lists the maid dress as usable instead of
        // buyable.
        game.Do("buy maid");
        game.Do("yes");
        game.Do("yes");
        game.Do("yes");
        Assert.Equal("Head-Silmang", game.Sprite("Head"));
        Assert.False(game.Shows("Shop"));
        game.TapUntil(() => !game.Shows("MessageBox"));
        game.Do("shop");
        Assert.True(game.Shows("Maid-Use"));
        Assert.False(game.Shows("Maid-Buy"));
    }

    [Fact]
    public void Dresses()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        game.Relaunch();
        var iap = game.Get<IAPManager>();
        // With this store, the test uses the dresses at once, without a buying step.
        var store = new PaidStore(iap, true);
        iap.OnInitialized(store, store);

        game.Do("shop");
        game.Do("use maid");
        Assert.Equal("Body-Maid", game.Sprite("Body"));
        Assert.Equal(DressType.Maid, GameSave.BodyDress);
        Assert.Equal("흠... 하녀복이라 원래는 조금 더 따뜻한 옷인데 말이야", game.Line());
        Assert.Equal("Toggle-Off", game.Sprite("School-Use"));
        game.TapUntil(() => !game.Shows("MessageBox"));

        // Each remaining dress is worn in turn, and the tap loop also stops as soon as the special
        // image shows. The king dress, last in the list, ends with Special-Off, the tiara shown
        // and the maid toggle off.
        foreach (string dress in new[] { "bunny", "binil", "bikini", "king" })
        {
            game.Do("shop");
            game.Do("use " + dress);
            game.TapUntil(() => !game.Shows("MessageBox") || game.Shows("Special"));
        }
        Assert.Equal("Special-Off", game.Sprite("Special"));
        Assert.True(game.Shows("Tiara"));
        Assert.Equal("Toggle-Off", game.Sprite("Maid-Use"));

        // Choosing the maid dress a second time brings no dialogue and removes the tiara, and that
        // choice is kept across a relaunch.
        game.TapUntil(() => !game.Shows("MessageBox"));
        game.Do("shop");
        game.Do("use maid");
        Assert.False(game.Shows("MessageBox"));
        Assert.False(game.Shows("Tiara"));
        game.Relaunch();
        Assert.Equal("Body-Maid", game.Sprite("Body"));
    }

    [Fact]
    public void BallGame()
    {
        using var game = new Session();
        game.Resume("SixthText");
        game.TapUntilLine("한번 튕겨봐!");
        game.TapUntil(() => !game.Shows("MessageBox"));
        // The head's RectTransform is kept so the test can check where it rests once the game
        // ends.
        var head = (RectTransform)game.Find("Head").transform;
        var counts = new List<int>();
        bool hitWall = false;
        // On each tap the loop records BoundCount whenever it changes and notes whether the screen
        // ever showed the wall-hit sound. It stops when the count reaches 15.
        game.TapUntil(() =>
        {
            int count = PlayerPrefs.GetInt("BoundCount");
            if (counts.Count == 0 || counts[^1] != count)
            {
                counts.Add(count);
            }
            hitWall |= game.Screen.Contains("♪ Wall-Hit");
            return count == 15;
        });
        // The count climbs to 5, falls back to 0, and then climbs without a break to 15. After
        // that, game mode is off and the head sits at (10, -134).
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 }, counts);
        Assert.True(hitWall);
        Assert.False(GameSystem.Instance.GameMode);
        Assert.Equal(10f, head.anchoredPosition.x);
        Assert.Equal(-134f, head.anchoredPosition.y);
    }

    [Fact]
    public void NameInput()
    {
        using var game = new Session();
        game.Resume("SixthText");
        game.TapUntil(() => game.Shows("NameInput"));
        // While the name field shows, a tap must not move the dialogue on. Entering a name saves
        // it to GameSave.Name and hides the field.
        string line = game.Text("MessageText");
        game.Do("tap");
        Assert.Equal(line, game.Text("MessageText"));
        game.Do("name 영희");
        Assert.Equal("영희", GameSave.Name);
        Assert.False(game.Shows("NameInput"));
        game.TapUntilLine("농담이야!", 2);
    }

    [Fact]
    public void Ending()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("OnOptionUI", 1);
        game.Resume("SixthText");
        game.TapUntilLine("후~ 정말 내용도 없는 게임이 오래도 끌었다 그치?");
        Play.Press("tap");
        // The ending tap starts the ending music, turns BGM on, shows the fade and hides the
        // option bar. After Engine.Run(2.2f) the fade must be gone, and the natural body and
        // sakura background must show.
        Assert.Contains("BGM-Ending", Engine.Sounds);
        Assert.True(GameSave.GetBGM());
        Assert.True(game.Shows("Fade"));
        Assert.False(game.Shows("OptionUI"));
        Engine.Run(2.2f);
        Assert.False(game.Shows("Fade"));
        Assert.Equal("Body-Natural", game.Sprite("Body"));
        Assert.Equal("BG-Sakura", game.Sprite("Background"));

        game.TapUntil(() => game.Shows("CG"));
        Assert.Equal("CG-End", game.Sprite("CG"));
        game.TapUntil(() => game.Shows("Case1"));
        Assert.Equal("방금 장면 다시보기", game.Text("Case2Text"));
        // Hiding the CG and then picking the replay option with NotingMode on shows the noting
        // variant of the ending CG.
        game.Do("hide cg");
        GameSave.NotingMode = true;
        game.Do("2");
        Assert.Equal("CG-End-Noting", game.Sprite("CG"));

        game.Relaunch();
        // After a relaunch, the audio source still holds the ending music.
        Assert.Equal("BGM-Ending", game.Get<AudioSource>().clip.name);
    }

    [Fact]
    public void CreditScene()
    {
        using var game = new Session();
        // A twelve-character name is shortened in the credit line: the first ten characters are
        // kept and the last two are replaced by a three-character ending.
        GameSave.Name = "가나다라마바사아자차카타";
        PlayerPrefs.SetInt("YouMustSeeSpecial", 1);
        game.Relaunch();
        Assert.Equal("Credit - 가나다라마바사아자차뭐시기", game.Text("CreditText"));
        // Declining the special quits the game, yet the next launch still opens Credit.
        game.Do("nospecial");
        Assert.True(Engine.HasQuit);
        game.Relaunch();
        Assert.Equal("Credit", Engine.Scene);

        // A tap before choosing does not show the retry choice. The special plays the roar sound
        // and shows a CG; after wait 4 the CG's scale is 1, and a tap then brings the retry
        // choice.
        game.Do("tap");
        Assert.False(game.Shows("RetrySelect"));
        game.Do("special");
        Assert.Contains("♪ Roar", game.Screen);
        Assert.True(game.Shows("CG"));
        game.Do("wait 4");
        Assert.Equal(1f, game.Find("CG").transform.localScale.x);
        game.Do("tap");
        Assert.True(game.Shows("RetrySelect"));
        game.Do("retry");
        Assert.Equal("Retry", Engine.Scene);

        PlayerPrefs.SetInt("YouMustSeeSpecial", 1);
        game.Relaunch();
        // Taking end instead of retry quits the game, and RetryCount must read 1 afterwards.
        game.Do("special");
        game.Do("wait 4");
        game.Do("tap");
        game.Do("end");
        Assert.True(Engine.HasQuit);
        Assert.Equal(1, PlayerPrefs.GetInt("RetryCount"));
    }

    [Fact]
    public void RetryScene()
    {
        using var game = new Session();
        PlayerPrefs.SetInt("RetryCount", 1);
        game.Relaunch();
        // Each relaunch into Retry raises the counter by one, shown out of 3. The out command
        // quits, and the next launch opens Main with RetryCount back at 0.
        Assert.Equal("1 / 3", game.Text("Counter"));
        Assert.Equal("어 뭐야 이걸 다시 한다고?", game.Text("RetryText"));
        game.Relaunch();
        Assert.Equal("2 / 3", game.Text("Counter"));
        game.Relaunch();
        Assert.Equal("3 / 3", game.Text("Counter"));
        game.Do("out");
        Assert.True(Engine.HasQuit);
        game.Relaunch();
        Assert.Equal("Main", Engine.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("RetryCount"));
    }
}
