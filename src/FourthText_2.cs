/*
 * Builds the one-verse script with two lines, then a last step that writes, calls Close and starts
 * FiftText, the same ending as FourthText_1.
 */
using UnityEngine;

public class FourthText_2 : NovelText
{
    public override void Execute()
    {
        system.ClearCommands();
        system.AddCommand(() =>
        {
            system.NativeWrite("그래 맞아 이런 건 1절만 해야지");
        });
        system.Write("분위기도 모르고 계속 질질 끌고 계속하면 재미없잖아");
        system.Write("그러면 결국 맨 처음 했던 사람까지 욕을 먹잖아");
        system.AddCommand(() =>
        {
            system.NativeWrite("도대체 그 사람은 무슨 죄야");
            system.Close();
            FiftText text = new FiftText();
            text.Execute();
        });
        system.SetSaveInfo("FourthText_2");
    }
}
