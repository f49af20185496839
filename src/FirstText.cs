/*
 * Builds the opening script as one long sequence of lines, face changes and steps, in the order
 * they are added. Midway, one step hides the text box and the next turns on subSystem, runs
 * MidTouchText2 and OnOption, and shows the box again. A "Fake" choice follows. The last step
 * writes a line and starts SecondText from inside that same step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class FirstText : NovelText
{
    public override void Execute()
    {
        system.ClearCommands();
        system.AddCommand(() =>
        {
            system.NativeWrite("...");
        });

        system.Close();
        system.WriteEnd("아하하 거긴 안 돼", HeadType.Smile);
        system.WriteEnd("어으아...", HeadType.Silmang);
        system.WriteEnd("뭘 그렇게 자꾸 눌러", HeadType.Normal);
        system.Write("아아아 알겠어 알아들었다고 뭐라도 해줄게");
        system.WriteEnd("누르는 것 말고는 할 거 없는 게임이라 그런 거지?");

        // The line is written before the face change, and IsBoxHide stays true until the step at
        // 168 sets it back to false.
        system.AddCommand(() =>
        {
            system.NativeWrite("기다려봐 조금 더 그럴듯하게 만들어 줄게");
            system.NativeChange(HeadType.Smile);
            system.IsBoxHide = true;
        });
        // Close between the two steps ends the hidden-box line before subSystem is switched on.
        system.Close();

        system.AddCommand(() =>
        {
            // Enabling subSystem, running MidTouchText2 and opening the option all happen in this
            // one step, and only after that is the box unhidden.
            subSystem.Enable = true;
            MidTouchText2 text = new MidTouchText2();
            text.Execute();
            system.OnOption();
            system.IsBoxHide = false;
        });
        system.WriteEnd("뭔가 변화하길 기대하는 것 같은 눈치인데 내가 뭘 해줘야 하나", HeadType.Side);
        system.Write("왼쪽 위에 호감도? 저거 장식인데 하트는 항상 예쁘잖아");
        system.WriteEnd("언제나 어디서든 적절하게 아름답지 귀엽기도 하고");
        system.WriteEnd("그러니까 말이야 세상 어떤 여자가 누른다고 호감도가 오를까", HeadType.Smile);
        system.Write("뭐 엄청나게 잘 생겼으면 그럴 만도 하지 물론 나는 모르지만", HeadType.Side);
        system.WriteEnd("하지만 넌 이런 게임을 다운받는 애니까 그런 얼굴을 가지고 있진 않겠지?");
        system.Write("혹시 막 얼굴이 잘생기고 여자도 많이 사귀는 그런 사람은 아니겠지?");
        system.WriteEnd("그럼 이 게임을 왜 하고 있는 거야? 찰나의 호기심? 벌칙?", HeadType.Silmang);
        system.WriteEnd("혹시 만약에 진짜 그러면 부탁인데 이 게임 좀 꺼줄래?", HeadType.Mooyo);
        system.Write("사실 이 게임 만든 사람들은 여친 없는 남자 세 명이거든");
        system.WriteEnd("솔직히 우리가 진짜 여자 경험이 있는 사람을 속일 순 없거든", HeadType.Sad);
        system.Write("우리들의 이런 추악한 상상 속에서 나온 여성상을 보며");
        system.WriteEnd("비웃을 너를 생각하니까 우리가 너무 고통스럽잖아...", HeadType.Silmang);
        system.WriteEnd("아...");
        system.WriteEnd("음...");
        system.Write("아 아직 안 간 거야? 그렇다는 건 너도 우리랑 같은 부류구나");
        system.WriteEnd("이제 좀 마음이 편해진 것 같아", HeadType.Smile);
        system.WriteEnd("우리도 말이야 뭐 일본 만화에서나 나올법한 그럴듯한 여자 캐릭터를 제공할 순 있겠지만...");
        system.WriteEnd("너도 알잖아 그 캐릭터들이 실제와는 굉장히 다르다는 사실은", HeadType.Smile);
        system.Write("너도 알잖아 수많은 커플들이 허구한 날 싸우고 수많은 부부들이 이혼하는데");
        system.WriteEnd("불변하는 사랑이 얼마나 어려운지");
        system.WriteEnd("헌신적인 사랑? 희생적인 사랑? 세상에 요즘에 그런 건 그냥 호구잖아!", HeadType.Smile);
        system.Write("흠... 만약에 이 세상 어딘가에");
        system.WriteEnd("누군가를 맹목적이고 절대적으로 사랑하는 여자가 있다면...");
        system.WriteEnd("그건 아마 그 사람의 어머니가 아닐까?", HeadType.Smile);
        // Adds five separate "..." lines through WriteEnd, so each one is its own line and close.
        for (int i = 0; i < 5; i++)
        {
            system.WriteEnd("...");
        }
        system.WriteEnd("아! 미안해 혹시 버그에 걸렸거나 진행이 막혔다고 생각했어?");
        system.Write("뭐 클릭 말곤 할 것도 없는 게임이 클릭했더니 눈앞에 있는 캐릭터란 건");
        system.WriteEnd("... 말곤 아무 말도 안 하고 있으니까 말이야...", HeadType.Side);
        system.Write("걱정하지 마 우리 프로그래머가 이런 단순한 게임에 버그를 낼만한");
        system.WriteEnd("그런 프로그래머는 아니니까", HeadType.Smile);
        system.Write("기다려봐 네가 게임을 제거하거나 이 게임을 재미없다고 느끼기 전에");
        system.Write("니 흥미를 이끌 수 있도록 이제 슬슬 이 게임에서 가장 흥미진진한 요소를 보여줄게", HeadType.Smile);


        // No step in this script reads the "Fake" label, so the lines after it are added whichever
        // option is picked.
        system.ShowSelecter("Fake", "선택지1", "선택지2");
        system.Write("아 잠깐 선택지를 주기 전에 내가 먼저 대답을 선택할 만한 적절한 질문을 했어야 하는데...");
        system.WriteEnd("순서를 좀 틀려버렸네 하.. 이런 실수 잘 안 하는데", HeadType.Sad);
        system.WriteEnd("뭐 솔직히 순서를 안 틀렸다고 해도 딱히 내가 너한테 뭐 할만한 질문이 있던 건 아니었지만 말이야.", HeadType.Side);
        system.WriteEnd("내가 괜히 ...하고 있었던 게 아니니까 니가 내 상황을 좀 이해해줬으면 좋겠네");
        system.WriteEnd("잘 생각해봐 너는 그냥 나를 찌르고 있잖아, 아무 말도 없이 콕콕하면서");
        system.WriteEnd("너는 아무 말도 하지 않으면서 내가 무언가 말해주기 만을 기다리고 있는 거잖아");
        system.Write("나도 힘들잖아~ 아무 말도 하고 있지 않은 너를 상대로 계속 주저리주저리 떠들어야 하고");
        system.WriteEnd("너는 내 말에 하나하나 대답해주지도 않고", HeadType.Mooyo);
        system.Write("혹시 긴 설명을 하거나 재밌는 이야기를 들려주는데 상대가 아무 말도 하지 않고 무시하거나");
        system.Write("미적지근한 반응을 한 경험 있어? 내가 딱 그런 기분이라고");
        system.WriteEnd("그리고 지금 조차도", HeadType.Mooyo);
        system.Write("미안해 사실 우리가 너한테 말을 걸 선택지를 제공했어야 하는데 말이야");
        system.WriteEnd("네가 나와 대화할 선택지조차 주지 않고 짜증을 내다니 이상하잖아", HeadType.Side);
        system.Write("커다란 매뉴얼을 만들어서 거기에 수많은 대화 소재를 선택할 수 있게 하고 그 대답을 만든 다음");
        // Writes its line and then calls SecondText's Execute within the same step.
        system.AddCommand(() =>
        {
            system.NativeWrite("그런 대화 간에 관계를 만들어서 커다란 게임에 루트를 만들 수도 있었겠지");
            SecondText text = new SecondText();
            text.Execute();
        });

        system.SetSaveInfo("FirstText");
    }
}
