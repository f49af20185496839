/*
 * Builds the second-verse script: a direct first line, the verse lines with a smiling face, and a
 * last step that writes a line, calls Close and then starts FiftText.
 */
using UnityEngine;

public class FourthText_1 : NovelText
{
    public override void Execute()
    {
        system.ClearCommands();
        system.AddCommand(() =>
        {
            system.NativeWrite("너 이 노래 아는구나?");
        });
        system.Write("하긴 모르면 초졸 이하라는 건데....", HeadType.Smile);
        system.Write("원래는 다른 노래를 넣으려 했지만...", HeadType.Smile);
        system.Write("저작권이 무섭잖아?", HeadType.Smile);
        system.Write("늴리리야~ 늴리리야아아 하~아", HeadType.Smile);
        system.Write("니나노 단실로 내가 돌아간드아아아~", HeadType.Smile);
        system.Write("늴늴리리~ 늴리리야~!", HeadType.Smile);
        system.Write("백옥 같이 고운 얼구울~", HeadType.Smile);
        system.Write("햇빛에 그을리기 웬말인가", HeadType.Smile);
        system.Write("늴늴리리 늴리리야~", HeadType.Smile);
        system.AddCommand(() =>
        {
            system.NativeWrite("좋았다~");
            // Close is called before FiftText's Execute, within the same step.
            system.Close();
            FiftText text = new FiftText();
            text.Execute();
        });
        system.SetSaveInfo("FourthText_1");
    }
}
