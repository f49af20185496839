/*
 * Shows fixed onceSystem lines, then a command saves BunnyEquip and runs the shared five-flag
 * check. Unlike the Bikini, Binil and Maid scripts, it calls NativeWrite without calling
 * NativeChange first.
 */
using UnityEngine;

public class BunnyText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("토끼옷이라니 누가 들으면 복슬복슬 하얗고 귀여운 토끼 인형 옷인 줄 알겠어");
        onceSystem.Write("도대체 이 옷 컨셉이 토끼랑 뭔 상관이 있는 거야");
        onceSystem.Write("그저 플레이보이라는 잡지의 마스코트가 토끼였을 뿐이었지");
        onceSystem.Write("그냥 란제리에 토끼 귀 붙여놓은 단순한 옷이잖아");
        onceSystem.Write("사실상 란제리만 입으면 그냥 속옷 차림이니까");
        onceSystem.AddCommand(() =>
        {
            PlayerPrefs.SetInt("BunnyEquip", 1);
            PlayerPrefs.Save();
            onceSystem.NativeWrite("토끼 귀 하나만으로 속옷 차림이 아님을 어필할 좋은 핑곗거리인 거지");
            // BunnyEquip was set just above, so the branch turns on the other four keys. Example:
            // if Maid and King are bought but Binil is not, GetInt("BinilEquip") returns 0 and
            // Close runs instead.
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
