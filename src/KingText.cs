/*
 * Shows fixed onceSystem lines, then a command saves KingEquip, writes one more line and runs the
 * five-outfit check shared with the Maid, Bunny, Binil and Bikini scripts.
 */
using UnityEngine;

public class KingText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("아니 ㅋㅋㅋ이걸 왜 사는 거야");
        onceSystem.Write("뭔가 엄청나게 기다란 이름에 매력을 느끼는 건가?");
        onceSystem.Write("슈퍼울트라킹갓엠페러제너럴충무공마제스티지니어스 이런 건가?");
        onceSystem.Write("하스스톤이란 게임 알아? 거긴 항상 엄청 기다란 이름이 많이 나와");
        onceSystem.Write("혹시 모르는 거야? 세상에 하스스톤도 모르면서 핸드폰으로 이런 게임을 하다니");
        // The all-bought branch calls Write and AddCommand from inside this lambda, so those lines
        // are added to onceSystem only when this command runs, not during Execute.
        onceSystem.AddCommand(()=>{
            PlayerPrefs.SetInt("KingEquip", 1);
            PlayerPrefs.Save();
            onceSystem.NativeWrite("농담이야 몰라도 돼 하려고도 하지 마 쓰레기 게임 ㅋㅋ");
            // The checks compare with Equals(1), so a stored value other than 1, such as 2, counts
            // as not bought.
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
