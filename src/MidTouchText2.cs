/*
 * Runs a scripted sequence on subSystem that ends in a choice. It clears the commands, records
 * "MidTouchText2" as save info, and adds lines and commands. If the choice read back under "감옥"
 * equals "돌아가기", more lines follow and a last command closes and disables subSystem; TouchEvent
 * runs in either case.
 */
using UnityEngine;

public class MidTouchText2 : NovelText
{
    public override void Execute()
    {
        // Clearing first means this sequence does not run after commands already held by
        // subSystem.
        subSystem.ClearCommands();
        subSystem.SetSaveInfo("MidTouchText2");
        subSystem.AddCommand(() =>
        {
            subSystem.NativeChange(HeadType.Huck);
            subSystem.NativeWrite("뭐야 뭐 하는 거야");
        });
        subSystem.Close();
        subSystem.WriteEnd("뭐 만지라고 만들어 놨으니까 흔들리긴 하지만 말이야", HeadType.Smile);
        subSystem.Write("지금 말이야 이 화면 밖으로 고개 좀 돌리고 거울 한 번 봐봐");
        subSystem.WriteEnd("지금 니가 무슨 짓을 하고 있는지 말이야", HeadType.Silmang);
        subSystem.Write("아니 뭐 현실에서야 가슴 같은 건 못 만져보니까");
        subSystem.WriteEnd("여기서라도 실컷 만져라 그냥");
        subSystem.Write("아니야 잠깐... 우리는 이 게임에서 도덕적인 판단을 가르쳐야 해");
        subSystem.Write("물론 이 게임을 하고 여자 가슴은 실컷 만져도 된다고 생각하는 바보는 없겠지만");
        subSystem.Write("최소한 누군가는 우리를 바보로 보고 있을 테니까 말이야", HeadType.Smile);
        subSystem.WriteEnd("으... 농담이에요 봐주세요 심의관 여러분들 죄송해요", HeadType.Sad);
        subSystem.WriteEnd("앞으로 3번의 기회를 줄게 이 정도면 많이 봐주는 거라고");
        subSystem.WriteEnd("하나");
        subSystem.WriteEnd("둘");
        subSystem.WriteEnd("하응...", HeadType.Side);
        subSystem.WriteEnd("이야 이 게임이 풀보이스가 아니라서 다행이다");
        subSystem.WriteEnd("이런 대사들을 도대체 어떻게 부탁하겠어");
        subSystem.WriteEnd("아니면 뭐 니가 육성으로 따라 읽고 있을 수도 있고");
        subSystem.WriteEnd("ㅎㅎ 역겹다 ㅋㅋ;;", HeadType.Smile);
        subSystem.WriteEnd("셋!");
        subSystem.AddCommand(() =>
        {
            // The black screen and the selector are set up in one command, so the following
            // command can read the choice.
            subSystem.BlackScreen(true);
            subSystem.ShowSelecter("감옥","돌아가기", true);
        });
        subSystem.AddCommand(() =>
        {
            // Any other result skips the branch and goes straight to TouchEvent, leaving the
            // screen blacked out.
            string select = subSystem.GetSelect("감옥");
            if(select.Equals("돌아가기"))
            {
                subSystem.BlackScreen(false);
                subSystem.Write("와 돌아왔구나 감옥생활은 좀 어땠어?");
                subSystem.WriteEnd("얼마 안 있다가 온 거 같긴 한데 많이 반성했길 바래");
                subSystem.Write("하 참 정말 질리지도 않는 거 같네");
                subSystem.WriteEnd("감옥도 너를 갱생시키기엔 역부족이였나 봐");
                subSystem.AddCommand(() =>
                {
                    subSystem.NativeWrite("됐어 우린 충분히 할 만큼 했어 이제 맘대로 해");
                });
                subSystem.AddCommand(() =>
                {

                    subSystem.NativeClose();
                    // Disables subSystem after closing it; SixthText is the code shown that sets
                    // Enable back to true.
                    subSystem.Enable = false;
                });
            }
            subSystem.TouchEvent();
        });
    }
}
