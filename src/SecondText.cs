/*
 * Rebuilds system's command list for a scripted stretch that raises GameSave.LovePoint. It adds 1
 * first, then 3 or 4 for each of four scripted lines. After that, a self-requeueing command keeps
 * adding 3 or 4 per run until the value reaches 100, then hands over to ThirdText.
 * SetSaveInfo("SecondText") is called last, after every command has been added.
 */
using UnityEngine;

public class SecondText : NovelText
{
    /// <summary>
    /// Held in a field so the lambda can add itself again through AddCommand each time it runs.
    /// </summary>
    private GameSystem.Command _loopCommand = null;
    public override void Execute()
    {
        system.ClearCommands();
        system.AddCommand(() =>
        {
            system.NativeWrite("아니면 대화 AI를 제작해서 네가 쓴 글을 분석할 수도 있고 하지만 너도 알잖아");
        });
        system.WriteEnd("이런 작은 인디 게임에서 그런 굉장한 기술을 볼 수 없다는 걸");
        system.WriteEnd("뭐 너한테도 게임이 좀 더 쉬워졌잖아? 만약에 그런 게임이었다면 수많은 대화가 있을 것이고 수많은 엔딩도 있겠지");
        system.WriteEnd("네가 만약 그 게임을 흥미롭게 플레이했더라면 당연히 모든 대화와 모든 엔딩을 궁금해하고 파헤쳐 보고 한동안 그 게임과 씨름을 했겠지");
        system.WriteEnd("하지만 걱정 마 이 게임은 그 정도로 볼륨이 크지도 않고 흥미롭지도 않거든...");
        system.Write("사실...", HeadType.Side);
        system.WriteEnd("사실은 더 큰 이유가 있어...");
        system.WriteEnd("아까도 말했잖아... 이 게임에 개발자가 어떤 사람들인지...");
        system.Write("우리가 여자한테 할 만한 말을 어떻게 생각하겠어~", HeadType.Smile);
        system.WriteEnd("특히 여자한테 작업 거는 말을 우리가 어떻게 알아~~", HeadType.Smile);
        system.WriteEnd("그런 거 잘 알았으면 애초에 우린 이런 게임 안 만들었어~", HeadType.Smile);
        system.Write("... 그대의 눈동자에 건배...");
        system.WriteEnd("이 지랄ㅋㅋㅋㅋㅋㅋㅋㅋㅋ", HeadType.Smile);
        system.Write("뭐야 아직도 게임을 삭제 안 한 거 같네 좀 게임이 할만한가 봐? 마음에 좀 들어?");
        system.WriteEnd("나였으면 진작에 지웠을 텐데", HeadType.Smile);
        // 이제 호감도 1이 오름

        system.Write("기다려봐 이런 게임도 이렇게 열심히 하는 너를 위해 작은 보답을 해줘야지", HeadType.Smile);
        system.AddCommand(() =>
        {
            GameSave.LovePoint++;
            system.NativeChange(HeadType.Smile);
            system.NativeWrite("짜잔! 호감도가 1이나 올랐어! 왼쪽 위에 호감도 칸은 장식이 아니니까");
        });
        system.Close();
        system.WriteEnd("그렇다고 해서 내가 너를 좋아하는 건 아니니까");
        system.Write("세상에 호감도가 이렇게 수치로 표현되면 얼마나 편하고 좋을까");
        system.WriteEnd("세상이 참 만만치가 않다 그지?");
        system.WriteEnd("...잠깐 너에게 말해야 할 중대한 사항이 있어...");
        system.WriteEnd("너에게 이런 말을 해야 되다니...", HeadType.Sad);
        system.WriteEnd("바로 우리가 너에게 적당한 플레이타임을 제공해야 한다는 사실이야!");
        system.WriteEnd("사실 뭐 이런 류의 게임을 한다면 이미 각오는 했겠지만 말이야", HeadType.Side);
        system.WriteEnd("좋아 이렇게 된 거 지금 당장 시작하자고!", HeadType.Smile);
        system.WriteEnd("자 지금부터 우리는 동업관계인 거야");
        system.WriteEnd("네가 나를 클릭하면 나는 그때마다 아무 얘기나 하는 거야 잘 알겠지?");

        system.AddCommand(() =>
        {
            // Unity's integer Random.Range excludes its upper bound, so each of these four
            // commands adds 3 or 4.
            GameSave.LovePoint += Random.Range(3, 5);
            system.NativeWrite("이야 날씨가 좋은데 산보나 나갈까?");
        });
        system.Close();
        system.AddCommand(() =>
        {
            GameSave.LovePoint += Random.Range(3, 5);
            system.NativeWrite("아 저 새소리 좀 들어봐... 농담이야 그런 효과음 안 넣었어");
        });
        system.Close();
        system.AddCommand(() =>
        {
            GameSave.LovePoint += Random.Range(3, 5);
            system.NativeWrite("다람쥐 헌 쳇바퀴에 타고파라..");
        });
        system.Close();
        system.AddCommand(() =>
        {
            GameSave.LovePoint += Random.Range(3, 5);
            system.NativeWrite("아 세상에 그럴듯한 얘기가 떨어져 버렸네");
        });

        system.WriteEnd("뭐 어쩔 수 없이 같은 얘기를 반복해야겠네 이런 게임에선 익숙하잖아 이해해줄 거라 믿어");
        _loopCommand = () =>
        {
            // Once LovePoint is 100 or more, the next run starts ThirdText instead of re-adding
            // itself, which ends the loop.
            if (GameSave.LovePoint < 100)
            {
                GameSave.LovePoint += Random.Range(3, 5);
                // A value of exactly 100 gets a second 3 or 4, so the total passes 100 instead of
                // resting on it. Example: 97 + 3 = 100, then + 4 = 104.
                if(GameSave.LovePoint.Equals(100))
                {
                    GameSave.LovePoint += Random.Range(3,5);
                }
                // Random.Range(1,4) yields 1, 2 or 3, so one of the three cases always runs.
                switch (Random.Range(1,4))
                {
                    case 1:
                    system.NativeWrite("이야 날씨가 좋은데 산보나 나갈까?");
                    break;
                    case 2:
                    system.NativeWrite("아 저 새소리 좀 들어봐... 농담이야 그런 효과음 안 넣었어");
                    break;
                    case 3:
                    system.NativeWrite("다람쥐 헌 쳇바퀴에 타고파라...");
                    break;
                }
                system.Close();
                // Re-added after Close, so each run leaves one more loop step in system's commands
                // while LovePoint is below 100.
                system.AddCommand(_loopCommand);
            }
            else
            {
                // A new ThirdText is constructed and executed from inside this command.
                ThirdText t = new ThirdText();
                t.Execute();
            }
        };
        system.AddCommand(_loopCommand);
        system.SetSaveInfo("SecondText");
    }
}
