/// <summary>
/// What the paused battle script waits for (M_Battle.SM): "second" for a wait, "frame" for the end of
/// the frame, or the event_in a view raises ("dialog" for a click on a dialog). The matching callback
/// runs the script on.
/// </summary>
public class FightParseStateBase {

	public FightParse DTS;
	public string WaitFor = string.Empty;

	public virtual void event_in(EventData _ED) {
		resume(_ED.Data as string);
	}

	public virtual void on_wait_frame_end_callback() {
		resume("frame");
	}

	public virtual void on_wait_second_callback() {
		resume("second");
	}

	private void resume(string _what) {
		if (WaitFor != _what) {
			return;
		}
		WaitFor = string.Empty;
		DTS.run();
	}
}
