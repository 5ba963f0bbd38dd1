/// <summary>
/// The login state machine (_root.SM): change enters a new state of the given type, run re-runs the
/// current one.
/// </summary>
public class StateMachine {
	public MainCore _root;
	public StateBase Current;

	public StateMachine(MainCore _Root) {
		_root = _Root;
	}

	public void change(System.Type _StateType) {
		Current = System.Activator.CreateInstance(_StateType) as StateBase;
		Current._root = _root;
		Current.run();
	}

	public void run() {
		Current.run();
	}
}
