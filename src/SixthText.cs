/*
 * Rebuilds system's commands for the final scripted stretch. It covers a face-paint segment, two
 * bounce rounds, and a reset that zeroes LovePoint and enables subSystem. A rescue scene then adds
 * 1000 and opens name input, and the ending starts ending music and runs EighthText. State moves
 * through GameSave, the "BoundCount" save value, flags on system and subSystem, and SetGameMode
 * calls.
 */
using UnityEngine;

public class SixthText : NovelText
{
    public override void Execute()
    {
        system.ClearCommands();
        system.AddCommand(() =>
        {
            // LovePointEvent is set true in this first command and set false again when the bounce
            // round starts.
            GameSave.LovePointEvent = true;
            system.NativeWrite("좋아 이제 어느 정도 높은 호감도를 얻은 거 같다 그지?");
        });
        system.Write("저게 솔직히 뭘 기준으로 한 건지 잘 모르겠지만 말이야", HeadType.Side);
        system.Write("정확히 뭐 얼마 정도 돼야 어떤 느낌인지 전혀 알 수가 없잖아");
        system.WriteEnd("감정을 수치로 표현한다니 좀 이상하지", HeadType.Smile);
        system.AddCommand(() =>
        {
            // Face paint is turned on here and off in the command that closes this segment, so it
            // brackets the Love-face lines.
            system.SetFacePaint(true);
            system.NativeWrite("이 정도면 얼굴에 홍조도 조금 넣을만하지 않나?");
        });
        system.Close();
        system.Write("살짝 눈에 하트도 한 번 넣어보고 말이야", HeadType.Love);
        system.Write("눈 속에 하트라니 순수한 사랑을 표현하는 방법 아닐까?", HeadType.Love);
        system.AddCommand(() =>
        {
            system.NativeChange(HeadType.Love);
            system.NativeWrite("음.. 아니야 아무도 그렇게 생각 안 해");
        });
        system.AddCommand(() =>
        {
            system.SetFacePaint(false);
            system.NativeClose();
        });
        system.Write("너 이 게임 아이콘 봤어? 사람이 얼굴에 자신이 있으면 그 정도는 해야지");
        system.WriteEnd("농담이야 세상에 이런 얼굴을 가진 여자가 어디 있겠어", HeadType.Smile);
        system.Write("너 말이야 참 끈질기게도 하고 있다 너 지금 남자랑 대화하고 있는 건 알지?", HeadType.Silmang);
        system.WriteEnd("남자가 그려낸 그림을 보면서 남자가 프로그래밍한 남자가 타이핑한 글을 읽고 있잖아");
        system.WriteEnd("지금 넌 0과 1로 이루어진 그래픽 쪼가리를 보고 있는 거라고 조금 더 실감 나게 해줄까?");
        system.WriteEnd("잘 봐 내 표정이 계속 바뀌고 있잖아 이건 몸과 얼굴을 따로 그린 다음에 계속 바꾸는 거야 이걸로 공놀이도 할 수 있어 봐바!");
        // 공놀이
        system.AddCommand(() =>
        {
            GameSave.LovePointEvent = false;
            // BoundCount lives in system's save values and is reset to 0 before each round.
            system.SetSaveValue("BoundCount", 0);
            system.SetGameMode(true, false);
            system.NativeWrite("한번 튕겨봐!");
        });
        system.Close();
        // Five identical commands are added. They do not use the loop index, so the count comes
        // from BoundCount: the fifth run takes it from 4 to 5 and calls SetGameMode(false, true).
        for (int i = 0; i < 5; i++)
        {
            system.AddCommand(() =>
            {
                system.HeadBound = true;
                system.SetSaveValue("BoundCount", system.GetSaveValue("BoundCount")+1);
                if (system.GetSaveValue("BoundCount").Equals(5))
                {
                    system.SetGameMode(false, true);
                }
            });
        }
        system.AddCommand(() =>
        {
            // Without this reset the second round would start at 5 and reach 15 on its tenth
            // bounce instead of its fifteenth.
            system.SetSaveValue("BoundCount", 0);
            system.NativeWrite("하하하 그래 좋아 이게 진짜 재밌는 게임이지!");
            system.SetGameMode(true, false);
        });
        system.Close();
        for (int i = 0; i < 15; i++)
        {
            system.AddCommand(() =>
            {
                system.HeadBound = true;
                system.SetSaveValue("BoundCount", system.GetSaveValue("BoundCount")+1);
                // The fifteenth command takes BoundCount from 14 to 15 and calls
                // SetGameMode(false, false), unlike the (false, true) used after the first round.
                if (system.GetSaveValue("BoundCount").Equals(15))
                {
                    system.SetGameMode(false, false);
                }
            });
        }

        system.AddCommand(() =>
        {
            system.NativeWrite("이제 그만");
        });
        system.Write("이건 정말 너무 재밌잖아", HeadType.Smile);
        system.WriteEnd("이 게임은 이렇게 역동적이고 즐거운 게임이여서는 안 되지", HeadType.Mooyo);
        system.WriteEnd("정말 이 꼬라지를 보고서도 이걸 계속하고 싶다는 거야?");
        // LockUI and MidTouch1 stay true until the command after the name input clears them;
        // subSystem is left enabled with QueueLoop on.
        system.AddCommand(() =>
        {
            subSystem.Enable = true;
            subSystem.QueueLoop = true;
            GameSave.LovePoint = 0;
            system.LockUI = true;
            system.MidTouch1 = true;
            system.NativeWrite("하.. 정말 내가 졌다... 그럼... 이만......");
        });
        system.Close();
        system.WriteEnd("...");
        system.WriteEnd("지금.. 무슨 일이 일어난 거죠?", HeadType.Silmang);
        system.WriteEnd("머릿속에서... 무언가가 사라진 것 같은 느낌이예요...", HeadType.Silmang);
        system.WriteEnd("지금까지 누군가에게 조종당한 것 같았는데....", HeadType.Silmang);
        system.WriteEnd("당신은.. 누구죠? 혹시 제가 지금까지 무슨 일을 했는지 아시나요?", HeadType.Silmang);
        system.AddCommand(() =>
        {
            // The three rescue commands add 300, 300 and 400, so LovePoint goes from the 0 set
            // above to 1000 unless something else changes it in between.
            GameSave.LovePoint += 300;
            system.NativeWrite("당신이... 당신이 저를 구해주신 건가요?");
        });
        system.Close();
        system.AddCommand(() =>
        {
            GameSave.LovePoint += 300;
            system.SetFacePaint(true);
            system.NativeWrite("모르는 척하지 말아주세요 여기 지금 당신밖에 없잖아요...");
        });
        system.Close();
        system.AddCommand(() =>
        {
            GameSave.LovePoint += 400;
            system.NativeWrite("고마워요.. 혹시 당신의 이름을 알 수 있을까요?");
        });
        system.AddCommand(() =>
        {
            // The name input opens in its own command, after the line asking for the name.
            system.OpenNameInput();
        });
        system.Close();
        system.AddCommand(() =>
        {
            system.LockUI = false;
            system.MidTouch1 = false;
            system.SetFacePaint(false);
            system.NativeWrite("농담이야!");
        });



        system.Close();
        system.Write("우리가 말이야 이런 게임을 만들어도", HeadType.Smile);
        system.Write("존심이 있고!");
        system.Write("까오가 있고!");
        system.Write("신념이 있지!");
        system.WriteEnd("이런 싸구려 신파극을 쓰고 싶진 않거든");
        system.Write("사실 신파극이란게 좋아하는 사람들이 많지 뻔하다고 생각하면서도 감동적이고 슬퍼");
        system.Write("그런 걸 지겹고 뻔하다고 싫어하는 사람은 그런 걸 많이 안 본 사람들을 부러워해야 할 거야");
        system.Write("그 사람들은 뻔하고 별거 아닌 이야기에도 쉽게 감동하고 감성에 젖잖아");
        system.WriteEnd("정석적인 걸 전형적이라고 비꼬지 않았으면 좋겠어");
        system.Write("알겠냐 이 힙스터 놈들아!");
        system.WriteEnd("확실히 너는 힙스터인거 같아 이런 게임을 잘도 하고 있잖아?");
        system.WriteEnd("언젠가 반드시 특별하고 신기한 것보다 정석적인 것에 고마워할 때가 생길 거라고", HeadType.Smile);
        system.Write("그래 이제 슬슬 엔딩의 때가 다가오고 있어");
        system.Write("후~ 정말 내용도 없는 게임이 오래도 끌었다 그치?");
        system.AddCommand(() =>
        {
            // Ending music and the ending event start before the last ending lines are written.
            system.PlayEndingBGM();
            system.ExecuteEndingEvent();
        });
        system.WriteEnd("좋았어 옷도 갈아입었다고 다른 옷을 입고 있었다가 엔딩 CG에서 보면 좀 어색할 수도 있으니까");
        system.WriteEnd("그래 이제 진짜로 엔딩이야");
        system.Write("다음번엔 꼭 진짜 여자와 이런 엔딩을 현실에서 보길 바래", HeadType.Smile);
        system.WriteEnd("그럼.. 하나 둘...");
        system.AddCommand(() =>
        {
            system.SetFacePaint(true);
            system.NativeWrite("사랑해 진짜야 누구보다도 너를 진심으로 사랑해");
            // EighthText runs inside this command before NativeClose, while
            // SetSaveInfo("SixthText") below runs as Execute finishes adding commands.
            EighthText e = new EighthText();
            e.Execute();
            system.NativeClose();
        });
        system.SetSaveInfo("SixthText");
    }
}
