/// <summary>
/// What a listener receives: the sender, the event (or button) name and the payload.
/// </summary>
public class EventData {
	public object Sender;
	public string Name;
	public object Data;

	public EventData(object sender, string name = null, object data = null) {
		Sender = sender;
		Name = name;
		Data = data;
	}
}
