/// <summary>
/// Holds the four labels that M_WelfareActivity fills from the 38-11 reply.
/// </summary>
public class V_WelfareActivity : ViewBase
{
	public UILabel Instroduction;
	public UILabel Reward;
	public UILabel ActivityTime;
	public UILabel Title;
}
