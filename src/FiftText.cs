/*
 * Builds the script that pushes the love point up to 1000. After the opening lines, four fixed
 * steps each add a random 30 to 49 points along with a line. A self-repeating step then keeps
 * adding points and a random line until the total reaches 1000. At that point it hands over to
 * SixthText. The loop depends on the _loopCommand field so the lambda can add itself again.
 */
using UnityEngine;

public class FiftText : NovelText
{
    /// <summary>
    /// 호감도가 플레이 괜찮은 정도까지 다 오르면 6으로 넘어가기 위해 작성된 루프를 담습니다.
    /// </summary>
    private GameSystem.Command _loopCommand;

    public override void Execute()
    {
        system.ClearCommands();
        system.AddCommand(() =>
        {
            system.NativeChange(HeadType.Huck);
            system.NativeWrite("헉! 이런 세상에 큰일이 났어!");
        });

        system.Close();
        system.WriteEnd("더 이상 너랑 떠들만한 얘기가 없다", HeadType.Sad);
        system.WriteEnd("어쩔 수 없지 이쯤 됐으면 엔딩으로 넘어가야지", HeadType.Silmang);
        system.WriteEnd("그럼 그냥 손쉽게 엔딩 보기도 그렇고 아까처럼 플레이 타임 조금만 더 늘려보자고");
        system.WriteEnd("조금만 더 힘내자 파이팅!", HeadType.Smile);
        system.WriteEnd("좋았어 물론 요구량은 늘어나겠지만 그만큼 상승량도 높이니까 걸리는 시간은 비슷할 거야");
        system.WriteEnd("이번엔 조금 더 힘내라고 그럴듯한 얘기를 해줄게");
        system.AddCommand(() =>
        {
            // Random.Range with ints excludes the upper bound, so each of these four steps adds 30
            // to 49. Together they add 120 to 196 before the loop starts.
            GameSave.LovePoint += Random.Range(30, 50);
            system.NativeWrite("너 나랑 어릴 때 동물원 같이 갔던 거 생각나?");
        });
        system.WriteEnd("그럴 리가 있나 ㅋㅋ 그런 CG를 그렸던 적이 없는데", HeadType.Smile);
        system.AddCommand(() =>
        {
            GameSave.LovePoint += Random.Range(30, 50);
            system.NativeChange(HeadType.Side);
            system.SetFacePaint(true);
            system.NativeWrite("왜 계속 나만 쳐다보는 거야? 조금 부끄러운데...");
        });
        system.WriteEnd("지금 이 화면에 나밖에 없거든~", HeadType.Smile);
        system.AddCommand(() =>
        {
            GameSave.LovePoint += Random.Range(30, 50);
            system.NativeChange(HeadType.Smile);
            system.NativeWrite("이렇게 매력 없는 나를 좋아해 주는 거야? 기뻐!");
        });
        system.WriteEnd("선택지가 없잖아~ 다른 여자 캐릭터가 없는데~", HeadType.Side);
        system.AddCommand(() =>
        {
            GameSave.LovePoint += Random.Range(30, 50);
            system.NativeWrite("이야기 3개면 적당하지 3이란 숫자는 항상 안정적이란 말이야");
        });
        system.WriteEnd("혹여나 이 노가다를 하다가 대사 하나가 끝까지 안 나올 수도 있고 말이야");
        // Assigned before being added, so the lambda can refer to itself through the field when it
        // re-adds itself.
        _loopCommand = () =>
        {
            // Example: at 960 a roll of 40 gives exactly 1000, so the check below adds another 30
            // to 49, ending at 1030 to 1049. At 970 a roll of 45 gives 1015 with no extra, and the
            // next pass goes to the else branch.
            if (GameSave.LovePoint < 1000)
            {
                GameSave.LovePoint += Random.Range(30, 50);
                if (GameSave.LovePoint.Equals(1000))
                {
                    GameSave.LovePoint += Random.Range(30, 50);
                }
                // Range(1, 4) yields 1, 2 or 3, one value for each case below.
                switch (Random.Range(1, 4))
                {
                    case 1:
                        system.NativeWrite("너랑 나랑 어릴 때 동물원 같이 갔던 거 생각나?");
                        break;
                    case 2:
                        system.SetFacePaint(true);
                        system.NativeChange(HeadType.Side);
                        system.NativeWrite("왜 계속 나만 쳐다보는 거야? 조금 부끄러운데...");
                        break;
                    case 3:
                        system.NativeChange(HeadType.Smile);
                        system.NativeWrite("이렇게 매력 없는 나를 좋아해 주는 거야? 기뻐!");
                        break;

                }
                // Close is added before the loop re-adds itself, so each random line gets its own
                // closing step ahead of the next pass.
                system.Close();
                system.AddCommand(_loopCommand);
            }
            else
            {
                // No loop step is added on this branch, so the loop ends here and SixthText's
                // Execute takes over.
                SixthText text = new SixthText();
                text.Execute();
            }
        };

        system.AddCommand(_loopCommand);

        // Called after all steps are added, recording this script's name as the save info.
        system.SetSaveInfo("FiftText");
    }
}
