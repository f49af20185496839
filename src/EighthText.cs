/*
 * Builds the ending script. It clears earlier commands and adds a step that empties the text box
 * and shows the "End" sprite as a CG. Then it writes the closing lines and offers an "Ending"
 * choice whose stored answer leads either to the credit scene or to a replay of this same script.
 */
using UnityEngine;

public class EighthText : NovelText
{
    public override void Execute()
    {
        system.ClearCommands();
        system.AddCommand(() =>
        {
            system.SetEmptyBox();
            system.ShowCG(system.SpriteCache.Get("End"));
        });

        system.Write("니가 내 곁에 있는 것만으로도 너무나도 행복해...");
        system.Write("그녀가 내게 말했다");
        system.Write("내가 그토록 바라던 그녀가 내 옆에 서있다 나는 지금");
        system.Write("이 세상 누구보다도 행복하다..");
        system.Write("아...이 장면만 떼어놓고 보면 꼭 평범한 미연시 같아...");
        system.Write("만약에 너한테 오타쿠 친구가 있다면..");
        system.Write("이 장면만 딱 떼어놓고서 이렇게 말해줘");
        system.Write("스토리는 스포일러라서 말해줄 수 없지만");
        system.Write("정말..정말로 나쁘지 않은 스토리에 그럭저럭..");
        system.Write("할 만한 클릭 미연시였다고...");
        system.Write("너만 당할 수는 없잖아...");
        system.Write("좋은 건.. 같이.. 해야지...");

        system.ShowSelecter("Ending", "크레딧", "방금 장면 다시보기");
        system.AddCommand(() =>
        {
            string value = system.GetSelect("Ending");
            // If the stored value matches neither option, for example the empty default, the step
            // does nothing.
            if (value.Equals("크레딧"))
            {
                system.LoadCreditScene();
            }
            else if (value.Equals("방금 장면 다시보기"))
            {
                // Execute clears the commands and rebuilds this whole script, then TouchEvent is
                // called at once, as EighthText does nothing else to move on.
                Execute();
                system.TouchEvent();
            }
        });
        system.SetSaveInfo("EighthText");
    }
}
