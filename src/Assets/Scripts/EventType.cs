/// <summary>
/// 事件码，EventCenter以它为键；还没有脚本广播事件，调用方按值使用
/// </summary>
public enum EventType
{
}
