/// <summary>
/// Scripts the branch for the third selector option. It registers a spoken line, the "Cookie"
/// special image and Close, then Write lines with no HeadType argument. The last step runs
/// FourthText's Execute and then NativeClose, and SetSaveInfo stores "ThirdText_3".
/// </summary>
public class ThirdText_3 : NovelText
{
	public override void Execute()
	{
		system.ClearCommands();
		system.AddCommand(()=>
		{
			system.NativeWrite("마! 오다 주웠다!");
		});
		system.AddCommand(()=>
		{
			system.ShowSpecial(system.SpriteCache.Get("Cookie"));
		});
		system.Close();
		system.Write("어.. 이런 대사가 아닌가... 뭐 어때 멋있잖아");
		system.Write("요즘은 강하고 멋있는 여자도 나쁘지 않잖아");
		system.Write("굳이 남자가 강하고 멋있지 않아도 된다는 뜻이기도 하고 말이야");
		system.Write("뭐 어찌 됐든 간에 강하고 멋있다는 건 좋은 거야 그래서 내가 인기가 없기도 하고");
		system.Write("쿨데레라는게 뭔가 무뚝뚝하면서 나한테 차갑게 굴지만 속으론 나를 사랑해주는 그런 건가?");
		system.Write("흠... 여자들은 전부 나한테 무뚝뚝하고 차갑게 굴던데 말이야...");
		system.Write("이야 이 정도면 절반 정도는 성공한 거 맞지 않아?");
		system.Write("이제 나를 속으로 사랑만 해주면 될 텐데 말이야... 흠...");
		system.AddCommand(()=>
		{
			NovelText next = new FourthText();
			next.Execute();
			system.NativeClose();
		});
		system.SetSaveInfo("ThirdText_3");
	}
}
