/// <summary>
/// Socket lifecycle states, from Initial through connecting or listening to Closed or Error.
/// </summary>
public enum HySocketState
{
    Initial = 0,
    Connecting = 1,
    Connected = 2,
    Opening = 3,
    Listening = 4,
    Closing = 5,
    Closed = 6,
    Error = 7,
}
