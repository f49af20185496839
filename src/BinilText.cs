/*
 * Uses the same pattern as the other outfit scripts. onceSystem shows fixed lines, then a command
 * saves BinilEquip. If all five outfit flags equal 1, it shows the all-bought lines and the "Off"
 * sprite; otherwise it closes.
 */
using UnityEngine;

public class BinilText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("이야 이것 봐라 일본식 수영복이네");
        onceSystem.Write("우리나라에 수영 수업이 있는 학교가 있긴 한가?", HeadType.Smile);
        onceSystem.Write("참 옷이 간단히도 생겼단 말이야 몸에 착 달라붙어서");
        onceSystem.Write("3D 모델링도 크게 바꿀 필요 없이 수영복 색을 칠하고 광택을 주면 되거든");
        onceSystem.Write("다른 복장에 비하면 엄청나게 쉽고 간단하게 만들 수 있지");
        onceSystem.Write("적은 작업에 높은 인기 이런 고효율이 세상에 어디 있겠어");
        onceSystem.AddCommand(() =>
        {
            PlayerPrefs.SetInt("BinilEquip", 1);
            // PlayerPrefs.Save writes the flag to disk at once instead of leaving it for Unity to
            // save on quit.
            PlayerPrefs.Save();
            onceSystem.NativeChange(HeadType.Smile);
            onceSystem.NativeWrite("오타쿠 산업은 이 옷을 디자인한 사람한테 평생 고마워해야 할 걸");
            if (PlayerPrefs.GetInt("MaidEquip").Equals(1) && PlayerPrefs.GetInt("BunnyEquip").Equals(1)
                    && PlayerPrefs.GetInt("BinilEquip").Equals(1) && PlayerPrefs.GetInt("BikiniEquip").Equals(1)
                    && PlayerPrefs.GetInt("KingEquip").Equals(1))
            {
                onceSystem.Write("...잠깐만");
                onceSystem.Write("이런 세상에 전부 산거야?");
                onceSystem.Write("이런... 미안한 걸");
                onceSystem.Write("대충 안 사던가 한두 개 살거라 생각하고 뭔가 주저리주저리 떠들었는데", HeadType.Silmang);
                onceSystem.Write("너무 많은 말을 해버렸네", HeadType.Silmang);
                onceSystem.Write("뭐 어쩔 수 없지 기다려봐");
                // The sprite is looked up in system's SpriteCache under "Off" inside a nested
                // command, so the lookup happens only when that command runs.
                onceSystem.AddCommand(() =>
                {
                    onceSystem.ShowSpecial(system.SpriteCache.Get("Off"));
                });
                onceSystem.CloseSpecial();
                onceSystem.WriteEnd("좋았어 이제 됐다 미안했어", HeadType.Smile);
            }
            else
                onceSystem.Close();
        });
    }
}
