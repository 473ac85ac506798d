/// <summary>
/// Listener signatures for EventCenter, one with no argument and one with a typed argument.
/// </summary>
public delegate void CallBack();
public delegate void CallBack<T>(T arg);
