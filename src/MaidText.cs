/*
 * Shows fixed onceSystem lines with Side and Smile faces, then a command saves MaidEquip, switches
 * to a smile, writes a line and runs the five-outfit check shared by the other outfit scripts.
 */
using UnityEngine;

public class MaidText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("흠... 하녀복이라 원래는 조금 더 따뜻한 옷인데 말이야");
        onceSystem.Write("머리를 위생모 같은 걸로 감싸고 치마는 무릎 아래로 내려오는 옷이지");
        onceSystem.Write("하지만 어느 순간부터 개량이 되더니 그냥 코스프레 옷 같은 게 되어버렸지", HeadType.Side);
        onceSystem.Write("하지만 뭐 어때 보기 좋으면 됐지 정말 중요한 역사는 따로 있는 거니까", HeadType.Smile);
        onceSystem.Write("세종실록 지리지 50페이지 셋째 줄 안용복의 돗토리번 답변서");
        onceSystem.Write("샌프란시스코 강화조약의 영토 반환 조항은 독도에 대한 실효가 없음");
        onceSystem.Write("다케시마란 섬은 존재하지 않고 일본해는 동해가 아니야");
        onceSystem.AddCommand(() =>
        {
            // Only this key is written here; each of the other four flags is set by its own outfit
            // script's command.
            PlayerPrefs.SetInt("MaidEquip", 1);
            PlayerPrefs.Save();
            onceSystem.NativeChange(HeadType.Smile);
            onceSystem.NativeWrite("이런 게 역사지!");
            // If any of the five stored ints differs from 1, including a key never set (GetInt
            // gives 0), the else branch closes onceSystem and none of the apology lines are added.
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
