/*
 * Plays a fixed monologue through onceSystem, then a deferred command saves the BikiniEquip flag
 * and checks all five outfit flags. The same check appears in the Maid, Bunny, Binil and King
 * scripts. Whichever purchase sets the last missing flag runs the all-bought branch, and any other
 * purchase closes onceSystem.
 */
using UnityEngine;

public class BikiniText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("비키니랑 핫팬츠 참 좋은 옷이지");
        onceSystem.Write("근데 이 옷이 왜 그 여성의 상품화인가 소리를 듣는지 모르겠네");
        onceSystem.Write("초창기 해수욕에서 사용된 여성용 수영복은 거의 그냥 평상복에 가까웠지");
        onceSystem.Write("여성들은 상스럽단 이유 때문에 불편한 옷을 입고 해수욕을 해야 했어");
        onceSystem.Write("하지만 여성들의 인권과 자유가 커지면서 상스럽단 이유로 욕먹던");
        onceSystem.Write("비키니와 핫팬츠를 마음껏 입을 수 있게 된 거야");
        onceSystem.Write("비키니와 핫팬츠는 여성 자유의 상징 같은 거지!",HeadType.Smile);
        // The flag is written inside this lambda, so it is saved only when onceSystem runs the
        // command, not when Execute is called.
        onceSystem.AddCommand(() =>
        {
            PlayerPrefs.SetInt("BikiniEquip", 1);
            PlayerPrefs.Save();
            onceSystem.NativeChange(HeadType.Smile);
            onceSystem.NativeWrite("키야~ 이런 게 진정한 윈윈 아니겠어?");
            // GetInt returns 0 for a key never set, so an unbought outfit fails the check.
            // BikiniEquip was just set to 1, so only the other four flags decide the branch.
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
