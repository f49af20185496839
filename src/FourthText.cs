/*
 * Builds a script of jokes and a song that ends with a "Song" choice. A final step reads the
 * stored answer, runs FourthText_1 for the first option or FourthText_2 for the second, and then
 * calls TouchEvent.
 */
using UnityEngine;

public class FourthText : NovelText
{
    public override void Execute()
    {
        system.ClearCommands();
        system.Write("흠 이런 밖을 인식하는 게임은 말이야...");
        system.Write("뭔가 평범하게 진행됐다가 나는 이게 게임인 걸 인식하고 있다고!", HeadType.Huck);
        system.WriteEnd("하면서 헉 세상에 그럴 수가! 하는 재미가 좀 있어야 하는데 말이야", HeadType.Smile);
        system.Write("뭐 까짓 거 이렇게 돼버린 거 대놓고 하자고");
        system.Write("어차피 그런 패턴도 질려하는 거 같기도 하고 말이야", HeadType.Side);
        system.WriteEnd("정말 뭐든 다 식상하다고 하는 애들이 있단 말이야 나무위키나 끄고 말할 것이지", HeadType.Smile);
        system.WriteEnd("좋았어 뭐 이런 류에선 흔할 수도 있겠지만 재밌는 걸 보여줄게");
        system.WriteEnd("흠... 그래... 여기엔 일단 카카오톡이 깔려있고...", HeadType.Sad);
        system.WriteEnd("농담이야 세상에 폰에 카카오톡이 안 깔려있는 사람이 어디 있다고", HeadType.Smile);
        system.Write("혹시 뭐 LINE밖에 안 깔려있다던가 아직도 메시지만 사용하고 있어?");
        system.WriteEnd("아니다 그런 사람이 이런 앱을 다운받아서 할 리가 없지", HeadType.Smile);
        system.Write("혹시... 뭐 컴퓨터로 돌리고 있니? 왜? 왜 굳이 이런 겜을 컴퓨터로 돌리는 거야?", HeadType.Silmang);
        system.WriteEnd("미쳤어? 뭐 방송이라도 하니? 세상에나 말이야", HeadType.Huck);
        system.WriteEnd("이것도 농담이야 컴퓨터에도 카톡은 많이 깔려 있으니까", HeadType.Smile);
        system.WriteEnd("꽤 재미있는 농담이었던 거 같아 안 웃겼어? 사람 재밌게 해주는 게 참 힘들다 그치?");
        system.WriteEnd("따단 딴 따라 딴딴", HeadType.Smile);
        system.WriteEnd("따단 따단 따라 따라 따따 빠빰 빠라 빰빰빰빰", HeadType.Smile);
        system.Write("늴리리야~ 늴리리~야!", HeadType.Smile);
        system.WriteEnd("니나노 난실로 내가 돌아~간드아아", HeadType.Smile);
        system.Write("늴리리야~! 늴리리야아하아아아!", HeadType.Smile);
        system.Write("잊었던 낭군이 다시 돌아 온다~", HeadType.Smile);
        system.WriteEnd("늴늴리리~ 늴리리야", HeadType.Smile);
        system.Write("2절 부를까?");
        system.ShowSelecter("Song", "그래", "아니");

        system.AddCommand(() =>
        {
            NovelText text = null;
            string value = system.GetSelect("Song");
            // These comparisons must match the ShowSelecter option text exactly, character for
            // character.
            if (value.Equals("그래"))
            {
                text = new FourthText_1();
            }
            else if (value.Equals("아니"))
            {
                text = new FourthText_2();
            }
            text.Execute();
            // Called right after the chosen script is built, the same pattern as the replay in
            // EighthText.
            system.TouchEvent();
        });

        // Called last, after the choice step has been added.
        system.SetSaveInfo("FourthText");
    }
}
